/*
 * Wraps many server calls for bookmarks, user blocking, hero and march presets, video ads, the
 * FAQ, onboarding logs, country codes and alliances, most as a public method that starts a private
 * coroutine. In most of these coroutines, BlockUI runs first. A fresh Response is passed to an
 * m_RequestManager or RequestManager.Instance coroutine, which fills it in while the caller
 * yields. The caller then checks Response.Code and updates shared game state, such as Bookmarks,
 * blockedUsers, presets or alliance data, and the UI. UnBlockUI runs at the end, so each BlockUI
 * has a matching UnBlockUI on every branch. Results reach other code through static events or
 * callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using I2.Loc;
using SimpleJson;

public partial class GameManager : MonoBehaviour
{
    #region Daily reward

    /// <summary>
    /// Opens the daily rewards window only when it is assigned and onboarding is not running;
    /// otherwise the call does nothing.
    /// </summary>
    public void ShowDailyRewardModal()
    {
        if (uiWindows.dailyRewardsModal != null && !isOnboardingActive)
        {
            UIWindow.Show(uiWindows.dailyRewardsModal, false);

        }
    }
		
    #endregion

    #region IChangePushNotificationSettings

    /// <summary>
    /// Public coroutine, so the caller must run it through StartCoroutine. It sends only the
    /// changed items, each keyed by its id as a string, so an item with id 3 becomes the key "3".
    /// </summary>
    public IEnumerator IChangePushNotificationSettings(PushSettingsItem[] modifiedItems)
    {
        Response response = new Response();
        JSONClass updatedSettings = new JSONClass();
        foreach (PushSettingsItem item in modifiedItems)
        {
            updatedSettings.Add(item.ItemId.ToString(), item.GetStringValue());
        }

        // The request coroutine writes its status and body into the shared Response, so Code can
        // only be read after this yield finishes.
        yield return StartCoroutine(m_RequestManager.ChangePushNotificationSettings(response, updatedSettings));
        if (response.Code == 200)
        {
        }
    }
    #endregion IChangePushNotificationSettings


    #region ISaveReferrer

    /// <summary>
    /// Runs the referrer upload as a coroutine so the caller does not wait on the network.
    /// </summary>
    public void SaveReferrer(JSONNode data)
    {
        StartCoroutine(ISaveReferrer(data));
    }


    private IEnumerator ISaveReferrer(JSONNode data)
    {

        // Input stays blocked until the request and one extra frame have passed.
        BlockUI();

        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.SetFBReferrer(data, response));
        if (response.Code == 200)
        {
        }

        // Waits one frame before input is unblocked.
        yield return null;

        UnBlockUI();

    }

    #endregion ISaveReferrer

    #region ISaveBookmark

    /// <summary>
    /// Slot defaults to 0 when the caller gives none.
    /// </summary>
    public void SaveBookmark(int coordinates, int avatar, string name, int slot = 0)
    {
        StartCoroutine(ISaveBookmark(coordinates, avatar, name, slot));
    }


    private IEnumerator ISaveBookmark(int coordinates, int avatar, string name, int slot = 0)
    {
        BlockUI();

        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.SaveBookmark(response, coordinates, avatar, name, slot));
        if (response.Code == 200)
        {
            object slotFromServer;
            // When the server returns "slot", the bookmark is stored under that slot and nothing
            // is removed. Otherwise any bookmark in the requested slot is replaced locally. Either
            // way the window is redrawn.
            if (response.Message.TryGetValue("slot", out slotFromServer))
            {
                // The slot returned by the server can differ from the one requested, so this value
                // is the one stored on the bookmark.
                int serverSlot = ConvertJson.ToInt32(slotFromServer);
                m_GameInstance.Bookmarks.Add(new Bookmark(avatar, coordinates, name, serverSlot));
            }
            else
            {
                m_GameInstance.Bookmarks.RemoveAll(x => x.Slot == slot);
                m_GameInstance.Bookmarks.Add(new Bookmark(avatar, coordinates, name, slot));
            }
            // Requires the bookmarks window object to carry a UIBookmarksWindow component for the
            // redraw.
            Instance.uiWindows.uiBookmarksWindow.GetComponent<UIBookmarksWindow>().RefreshView();
        }
        yield return null;

        // The success notice is shown after input is unblocked. A failed save shows nothing, and
        // the local list is left as it was.
        UnBlockUI();
        if (response.Code == 200)
            UINotification.Instance.Show(I2.Loc.ScriptLocalization.ConfirmationGetItemTitle, I2.Loc.ScriptLocalization.BookmarkSavedSuccess, "advisor_circle");
    }

    #endregion ISaveBookmark

    #region IDeleteBookmark

    public void DeleteBookmark(int slot)
    {
        // Runs the delete as a coroutine; the local list changes only after the server confirms.
        StartCoroutine(IDeleteBookmark(slot));
    }


    private IEnumerator IDeleteBookmark(int slot)
    {
        BlockUI();

        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.DeleteBookmark(slot, response));
        if (response.Code == 200)
        {
            // Removes every local bookmark in that slot, so stray duplicates in the same slot go
            // too. On failure the list and the window stay unchanged.
            m_GameInstance.Bookmarks.RemoveAll(x => x.Slot == slot);
            uiWindows.uiBookmarksWindow.GetComponent<UIBookmarksWindow>().RefreshView();
            // Closes every open modal after a successful delete.
            UIModal.Instance.HideAll();
        }
        yield return null;

        UnBlockUI();
    }

    #endregion IDeleteBookmark


    #region Block and Unblock users

    public void BlockUser(string allianceAcronym, string userName, int userId)
    {
        // The block request starts only when the player confirms in the modal. The acronym comes
        // bracketed as the menu shows it and goes before the name, e.g. "<ABC>Player".
        Instance.uiModals.generalModalWithConfirmation.SetValues(() => {
            // The confirm button runs the request and closes the modal. The cancel button, passed
            // next, only closes it.
            StartCoroutine(IBlockUser(allianceAcronym, userName, userId));
            Instance.uiModals.generalModalWithConfirmation.CloseModal();
        }, Instance.uiModals.generalModalWithConfirmation.CloseModal, ScriptLocalization.BlockUser, ScriptLocalization.BlockUserMessagePopUp.Replace("{PLAYER_NAME}", allianceAcronym + userName), false);

        // Shows the confirmation modal after its values are set, so it opens with this user's text
        // and actions.
        UIModal.Instance.Show(Instance.uiModals.generalModalWithConfirmation.gameObject);
    }

    private IEnumerator IBlockUser(string allianceAcronym, string userName, int userId)
    {
        BlockUI();

        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.BlockUser(userId, response));
        if (response.Code == 200)
        {
            // The local record is keyed by userId, the same key that CheckIfUserIsBlocked and
            // IUnblockUser use.
            Instance.blockedUsers.Add(userId, new BlockedUser(allianceAcronym, userName, userId));
            UINotification.Instance.Show(ScriptLocalization.BlockedUserNotificationTitle, ScriptLocalization.BlockedUserNotificationMessage.Replace("{PLAYER_NAME}", allianceAcronym + userName), "advisor_circle");
            // Leaves the current window once the block has succeeded.
            UIWindow.GoBack();
        }
        else
        {
            // The failure text is a fixed English string, not localized, and it includes the
            // acronym and the name.
            UINotification.Instance.Show("Ooops", "We encountered a problem while blocking " + allianceAcronym + userName, "error_icon");
        }
        yield return null;

        UnBlockUI();
    }

    /// <summary>
    /// Static event raised with the user id only after the server confirms an unblock, so
    /// subscribers never see an unblock that failed.
    /// </summary>
    public static event Action<int> UnblockUserEvent;
    public void UnblockUser(int userId)
    {
        // Uses the same confirmation flow as BlockUser, but the message carries no player name.
        Instance.uiModals.generalModalWithConfirmation.SetValues(() =>
        {
            StartCoroutine(IUnblockUser(userId));
            Instance.uiModals.generalModalWithConfirmation.CloseModal();
        }, Instance.uiModals.generalModalWithConfirmation.CloseModal,
            ScriptLocalization.UnblockUserPopUpTitle, ScriptLocalization.UnblockUserPopUpMessage, false);

        UIModal.Instance.Show(Instance.uiModals.generalModalWithConfirmation.gameObject);
    }

    private IEnumerator IUnblockUser(int userId)
    {
        BlockUI();

        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.UnblockUser(userId, response));
        if (response.Code == 200)
        {
            // The local entry is removed before the event fires, so a handler that calls
            // CheckIfUserIsBlocked already gets false.
            Instance.blockedUsers.Remove(userId);
            // The null check skips raising the event when nobody has subscribed.
            if (UnblockUserEvent != null)
            {
                UnblockUserEvent(userId);
            }
        }
        yield return null;

        UnBlockUI();
    }

    /// <summary>
    /// Looks only at the local blockedUsers map and makes no server call. It returns true exactly
    /// when userId is a key there.
    /// </summary>
    public bool CheckIfUserIsBlocked(int userId)
    {
        BlockedUser tmpValue;
        if (!Instance.blockedUsers.TryGetValue(userId, out tmpValue))
        {
            return false;
        }
        return true;
    }

    #endregion

    #region ISaveHeroPreset

    public void SaveHeroPreset(string presetType, string presetName, int presetSlot, JSONClass skillPreset, JSONClass equipmentPreset)
    {
        StartCoroutine(ISaveHeroPreset(presetType, presetName, presetSlot, skillPreset, equipmentPreset));
    }


    /// <summary>
    /// Sends both the skills and the equipment preset JSON in one request. The outcome is only
    /// logged, and no local preset data changes here.
    /// </summary>
    private IEnumerator ISaveHeroPreset(string presetType, string presetName, int presetSlot, JSONClass skillPreset, JSONClass equipmentPreset)
    {
        Response response = new Response();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.SaveHeroPreset(response, presetType, presetName, presetSlot, skillPreset, equipmentPreset));
        if (response.Code == 200)
        {
            Debug.LogError("Hero Preset SAVED" + response.Message);
        }
        else
        {
            Debug.LogError("ERROR SAVING PRESET: " + response.Message);
        }

        // Unblocks without waiting an extra frame, unlike the bookmark and referrer coroutines.
        UnBlockUI();
    }

    #endregion ISaveHeroPreset

    #region ISaveMarchPreset

    public void SaveMarchPreset(string presetType, string presetName, int presetSlot, JSONClass marchPreset, bool lordActive)
    {
        StartCoroutine(ISaveMarchPreset(presetType, presetName, presetSlot, marchPreset, lordActive));
    }


    /// <summary>
    /// Sends the march preset together with the lordActive flag. As with hero presets, the result
    /// is only logged and local state is not changed.
    /// </summary>
    private IEnumerator ISaveMarchPreset(string presetType, string presetName, int presetSlot, JSONClass marchPreset, bool lordActive)
    {
        Response response = new Response();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.SaveMarchPreset(response, presetType, presetName, presetSlot, marchPreset, lordActive));
        if (response.Code == 200)
        {
            Debug.LogError("March Preset SAVED" + response.Message);
        }
        else
        {
            Debug.LogError("ERROR SAVING PRESET: " + response.Message);
        }

        UnBlockUI();
    }

    #endregion ISaveMarchPreset


    #region IEquipHeroPreset

    public void EquipHeroPreset(ItemEquipHeroPreset itemEquipHeroPreset, int slotIndex)
    {
        StartCoroutine(IEquipHeroPreset(itemEquipHeroPreset, slotIndex));
    }

    private IEnumerator IEquipHeroPreset(ItemEquipHeroPreset itemEquipHeroPreset, int slotIndex)
    {
        Response response = new Response();
        // Closes all modals before blocking input, so the item-use modal is not left open over the
        // result.
        UIModal.Instance.HideAll();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.UseItemEquipHeroPreset(response, itemEquipHeroPreset, slotIndex));
        if (response.Code == 200)
        {
            // On success the equipped items for that slot are applied through the hero preset item
            // UI.
            uiScripts.uiHeroPresetItem.EquipPresetItems(slotIndex);
            Debug.LogError("Preset equipped[" + slotIndex + "] " + response.Message);
        }
        else
        {
            UINotification.Instance.Show(I2.Loc.ScriptLocalization.HeroPreset, I2.Loc.ScriptLocalization.NotificationHeroPresetEquipFail, "advisor_circle");
            Debug.LogError("ERROR equipping preset[" + slotIndex + "] " + response.Message);
        }

        UnBlockUI();
        // When the presets window is open, the player is taken back from it. Otherwise the user
        // profile is switched off and on again, which runs its components' OnDisable and OnEnable
        // so it redraws with the new equipment.
        if (Instance.uiWindows.uiHeroPresetsWindow.gameObject.activeSelf)
        {
            UIWindow.GoBack();
        }
        else
        {
            // Input is blocked only around the synchronous deactivate and reactivate.
            BlockUI();
            NGUITools.SetActive(Instance.uiWindows.userProfile.gameObject, false);
            NGUITools.SetActive(Instance.uiWindows.userProfile.gameObject, true);
            UnBlockUI();
        }
    }

    #endregion IEquipHeroPreset


    #region IResetHeroPreset

    public void ResetHeroPreset(ItemResetHeroPreset itemResetHeroPreset, int slotIndex)
    {
        StartCoroutine(IResetHeroPreset(itemResetHeroPreset, slotIndex));
    }

    private IEnumerator IResetHeroPreset(ItemResetHeroPreset itemResetHeroPreset, int slotIndex)
    {
        Response response = new Response();
        UIModal.Instance.HideAll();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.UseItemResetHeroPreset(response, itemResetHeroPreset, slotIndex));
        if (response.Code == 200)
        {

            // Clears the slot's equipment presets every time the reset succeeds.
            Game.Instance.HeroPresets.AvailableEquipmentPresets.RemoveAll(x => x.SlotId == slotIndex);
            // A skills preset is removed from the available list when one exists for the slot.
            // Only when none does is a local skills preset for that slot dropped. For example,
            // slot 2 with no available entry but a local one loses the local one.
            if (Game.Instance.HeroPresets.AvailableSkillsPresets.Exists(x => x.SlotId == slotIndex))
            {
                Game.Instance.HeroPresets.AvailableSkillsPresets.RemoveAll(x => x.SlotId == slotIndex);
            }
            else
            {
                // The key is checked before Remove, so a slot with no local entry is left alone.
                if (Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.ContainsKey(slotIndex))
                {
                    Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.Remove(slotIndex);
                }
            }

            Debug.LogError("Reset OK " + response.Message);
        }
        else
        {
            Debug.LogError("Reset not OK " + response.Message);
        }

        UnBlockUI();
        // Goes back whether or not the reset succeeded.
        UIWindow.GoBack();
    }

    #endregion IResetHeroPreset


    #region IResetMarchPreset

    public void ResetMarchPreset(ItemResetMarchPreset itemResetMarchPreset, int slotIndex)
    {
        StartCoroutine(IResetMarchPreset(itemResetMarchPreset, slotIndex));
    }

    private IEnumerator IResetMarchPreset(ItemResetMarchPreset itemResetMarchPreset, int slotIndex)
    {
        Response response = new Response();
        UIModal.Instance.HideAll();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.UseItemResetMarchPreset(response, itemResetMarchPreset, slotIndex));
        if (response.Code == 200)
        {
            // March presets are keyed by slot, so only that slot's preset is dropped.
            Game.Instance.MarchPresets.Remove(slotIndex);
            Debug.LogError("Reset OK " + response.Message);
        }
        else
        {
            Debug.LogError("Reset not OK " + response.Message);
        }

        UnBlockUI();
        // Goes back whether or not the reset succeeded.
        UIWindow.GoBack();
    }

    #endregion IResetMarchPreset

    #region VideoAdSuccess

    /// <summary>
    /// The handler gets the ShowResult from Unity Ads when the ad finishes, is skipped or fails.
    /// Any reward step is left to that handler.
    /// </summary>
    public void WatchVideoAd(Action<ShowResult> callbackHandler)
    {
        StartCoroutine(StartWatchVideoAd(callbackHandler));
    }

    private IEnumerator StartWatchVideoAd(Action<ShowResult> callbackHandler)
    {
        // Show ad if ready
        if (Advertisement.IsReady(VideoAdHandler.rewardedVideoId))
        {
            // Input is blocked for only one frame around Advertisement.Show. The result arrives
            // later through the callback in ShowOptions.
            BlockUI();
            var options = new ShowOptions { resultCallback = callbackHandler };
            Advertisement.Show(VideoAdHandler.rewardedVideoId, options);
            yield return new WaitForEndOfFrame();
            UnBlockUI();
        }
        else
        {
            // Nothing is shown or blocked when no rewarded ad is ready; the player only gets this
            // notice.
            UINotification.Instance.Show("Video not available for the moment.", I2.Loc.ScriptLocalization.PleaseTryAgainLater, "error_icon");
        }
    }

    public void VideoAdSuccessView(string speedupType)
    {
        StartCoroutine(StartVideoAdSuccessView(speedupType));
    }

    /// <summary>
    /// Reports the watched ad for the given speed-up type. The speed-up window and the cooldown
    /// time change only on a 200 response.
    /// </summary>
    private IEnumerator StartVideoAdSuccessView(string speedupType)
    {
        Response response = new Response();

        BlockUI();
        yield return StartCoroutine(m_RequestManager.SendVideoAdWatchedSuccesseful(response, speedupType));
        // On success the speed-up window is refreshed and the ad cooldown is restarted. The
        // timestamp uses server-adjusted time through TimeOffset.
        if (response.Code == 200)
        {
            // The window is cleared before it is refreshed, so the refresh rebuilds it from empty.
            Instance.uiWindows.speedUpItems.GetComponent<UISpeedUpItems>().ClearWindow();
            Instance.uiWindows.speedUpItems.GetComponent<UISpeedUpItems>().RefreshView();
            Game.Instance.LastViewedVideoAd = DateTime.UtcNow + Game.Instance.TimeOffset;
        }

        UnBlockUI();
    }

    #endregion

    #region FAQ

    /// <summary>
    /// Static event that carries the raw FAQ array from the server to whatever UI lists it.
    /// </summary>
    public static event Action<JSONArray> UpdateFrequentlyAskedQuestions;
    public void GetFrequentlyAskedQuestions()
    {
        StartCoroutine(StartGetFrequentlyAskedQuestions());
    }

    private IEnumerator StartGetFrequentlyAskedQuestions()
    {
        Response response = new Response();

        BlockUI();
        yield return StartCoroutine(m_RequestManager.GetFrequentlyAskedQuestions(response));
        // Unlike most coroutines here, input is unblocked before the response is examined.
        UnBlockUI();
        // Only code 500 counts as failure. Any other code goes on to look for the "faq" key, and
        // nothing is raised when that key is missing.
        if (response.Code == 500)
        {
            yield break;
        }
        else
        {
            object FAQs;
            if (response.Message.TryGetValue("faq", out FAQs))
            {
                // If this doesn't cast correctly it'll raise an exception!
                JSONArray onlyFAQs = (JSONArray) FAQs;
                // Passes the array through unchanged to subscribers.
                UpdateFrequentlyAskedQuestions(onlyFAQs);
            }
        }
    }
    #endregion

    #region ILogOnboardingStep


    /// <summary>
    /// Fire-and-forget logging: no UI block, and the response is never read.
    /// </summary>
    public void LogOnboardingStep(int onboardingStep, int onboardingType, bool skip = false)
    {
        StartCoroutine(ILogOnboardingStep(onboardingStep,onboardingType, skip));
    }

    private IEnumerator ILogOnboardingStep(int onboardingStep, int onboardingType, bool skip = false)
    {
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.LogOnboardingStep(onboardingStep, onboardingType, skip, response));
    }
    #endregion

    #region UI

    /// <summary>
    /// Builds and starts the native rate-app dialog. With the Intrusive behaviour, the yes button
    /// and description use the keys ending in "ON"; otherwise the plain keys are used.
    /// </summary>
    public void RateMyAppNativePopUp()
    {
        string app_id = "APPLE_APP_ID"; // your ios app id here

        // Holds one store text per platform slot, and ActiveStoreText supplies the one handed to
        // the dialog as the Android url.
        OSSpecificString app_url = new OSSpecificString  // your android app url here
            (
        "market://details?id=com.example.AgeOfLords",
        string.Empty,
        string.Empty,
        "http://m.nstore.naver.com/appstore/web/detail.nhn?originalProductId=NAVER_PRODUCT_ID",
        "https://play.google.com/store/apps/details?id=com.example.ageoflordg"
            );
        string yesBtnTitle = Game.Instance.RateAppBehaviour == Game.RateMyAppBehaviour.Intrusive ? I2.Loc.ScriptLocalization.Get("RateMyAppYesON") : I2.Loc.ScriptLocalization.Get("RateMyAppYes");
        string description = Game.Instance.RateAppBehaviour == Game.RateMyAppBehaviour.Intrusive ? I2.Loc.ScriptLocalization.Get("RateMyAppDescriptionON") : I2.Loc.ScriptLocalization.Get("RateMyAppDescription");
        string noQuitBtnTitle = I2.Loc.ScriptLocalization.Get("RateMyAppNo");
        string popUpTitle = I2.Loc.ScriptLocalization.Get("RateMyAppTitle");
        string cancelBtnTitle = I2.Loc.ScriptLocalization.Get("RateMyAppLater");

        // Replace the placeholder value with the current value of the gold amount
        yesBtnTitle = yesBtnTitle.Replace("{AMOUNT}", Convert.ToString(500));
        // The amount is a fixed 500, so "{AMOUNT}" in either string becomes "500".
        description = description.Replace("{AMOUNT}", Convert.ToString(500));

        // Check if Language is RightToLeft. This function use the "Currently_Selected_Language" as the default language 
        if (LocalizationManager.IsRight2Left)
        {
            // The RTL fix runs after the placeholder replacement, so the inserted number is part
            // of the reordered text.
            yesBtnTitle = LocalizationManager.ApplyRTLfix(yesBtnTitle);
            description = LocalizationManager.ApplyRTLfix(description);
            popUpTitle = LocalizationManager.ApplyRTLfix(popUpTitle);
            noQuitBtnTitle = LocalizationManager.ApplyRTLfix(noQuitBtnTitle);
            cancelBtnTitle = LocalizationManager.ApplyRTLfix(cancelBtnTitle);
        }



        // get a new instance of a MobileNativeRateUs class object in the simplest form.        
        MobileNativeRateUs dlg = new MobileNativeRateUs
        (
            popUpTitle,
            description,
            yesBtnTitle,
            cancelBtnTitle,
            noQuitBtnTitle
        );
        dlg.SetAppleId(app_id);
        dlg.SetAndroidAppUrl(app_url.ActiveStoreText);
        // OnRatePopUpClose is subscribed before Start so the dialog's completion is handled.
        dlg.OnComplete += OnRatePopUpClose;
        dlg.Start();
    }

    /// <summary>
    /// Opens the store page for the running platform through Utils.OpenUrl. It uses a different set
    /// of platform strings from the rating dialog.
    /// </summary>
    private void OpenUpdateUrl()
    {
        OSSpecificString app_url = new OSSpecificString  // your android app url here
        (
            "market://details?id=com.example.AgeOfLords",
            string.Empty,
            "https://itunes.apple.com/ro/app/age-of-lords/idAPPLE_APP_ID",
            string.Empty,
            string.Empty
        );
        Utils.OpenUrl(app_url.ActiveStoreText);
    }
    #endregion

    public void LogTutorialStep(int onboardingStep, string onboardingType, bool skip = false)
    {
        StartCoroutine(ILogTutorialStep(onboardingStep,onboardingType, skip));
    }

    /// <summary>
    /// Fire-and-forget like LogOnboardingStep, except the tutorial type is a string. No UI block,
    /// and the response is ignored.
    /// </summary>
    private IEnumerator ILogTutorialStep(int onboardingStep, string onboardingType, bool skip = false)
    {
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.LogTutorialStep(onboardingStep, onboardingType, skip, response));
    }

    #region ISetCountryCode

    /// <summary>
    /// isAlliance chooses whether the code is set for the player's alliance or for the player.
    /// </summary>
    public void SetCountryCode(string code, bool isAlliance = false)
    {
        StartCoroutine(ISetCountryCode(code, isAlliance));
    }


    private IEnumerator ISetCountryCode(string code, bool isAlliance)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.SetCountryCode(code, response, isAlliance));
        if (response.Code == 200)
        {
            // The alliance code is not stored locally here and only reaches the
            // UpdateAllianceCountry subscribers. The player's code is written to User first and
            // then announced.
            if (isAlliance)
            {
                if (UpdateAllianceCountry != null)
                {
                    UpdateAllianceCountry(code);
                }
            }
            else
            {
                m_GameInstance.User.CountryCode = code;
                if (UpdateUserCountry != null)
                {
                    UpdateUserCountry(code);
                }
            }
        }
        yield return null;

        UnBlockUI();
    }

    #endregion ISetCountryCode

    #region ILaunchJoinAllianceOrAllianceWindow

    public void LaunchJoinAllianceOrAllianceWindow()
    {
        StartCoroutine(ILaunchJoinAllianceOrAllianceWindow());
    }


    /// <summary>
    /// Blocks input for one frame before it chooses a window. Players not in an alliance get the
    /// join window, plus the promo modal if they have never joined one. Members get the alliance
    /// profile.
    /// </summary>
    private IEnumerator ILaunchJoinAllianceOrAllianceWindow()
    {
        BlockUI();
        yield return new WaitForEndOfFrame();

        if (!Game.Instance.User.IsInAlliance)
        {
            UIWindow.ShowClean(uiWindows.joinAlliance, true);
            if (Game.Instance.User.NeverBeenInAlliance)
            {
                UIModal.Instance.HideExistingAndShow(uiModals.joinAlliancePromo.gameObject);
            }
        }
        else
        {
            UIWindow.ShowClean(uiWindows.allianceProfile, true);
        }

        UnBlockUI();
    }

    #endregion ILaunchJoinAllianceOrAllianceWindow

    #region Kick Member

    public void KickAllianceUser(int userId)
    {
        StartCoroutine(IKickAllianceUser(userId));
    }


    /// <summary>
    /// On success the kicked member is removed from the members view after a result modal. On
    /// failure only the failure modal appears.
    /// </summary>
    private IEnumerator IKickAllianceUser(int userId)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.KickAllianceMember(userId, response));
        if (response.Code == 200)
        {
            ShowGeneralModal(I2.Loc.ScriptLocalization.Kick, string.Empty, I2.Loc.ScriptLocalization.KickSuccess);
            Instance.uiScripts.uiMembersView.RemoveUserFromView(userId);
        }
        else
        {
            ShowGeneralModal(I2.Loc.ScriptLocalization.Kick, string.Empty, I2.Loc.ScriptLocalization.KickFailed);
        }

        UnBlockUI();
    }

    #endregion

    #region Set Rank

    public void SetAllianceUserRank(int userId, int newRank, Action<bool> callback)
    {
        StartCoroutine(ISetAllianceUserRank(userId, newRank, callback));
    }


    /// <summary>
    /// Reports success as true and any other response code as false. No local alliance data changes
    /// here.
    /// </summary>
    private IEnumerator ISetAllianceUserRank(int userId, int newRank, Action<bool> callback)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.SetAllianceUserRank(userId, newRank, response));
        if (response.Code == 200)
        {
            callback(true);
        }
        else
        {
            callback(false);
        }

        UnBlockUI();
    }
    #endregion


    #region LeaveAlliance

    /// <summary>
    /// Handle user leaving alliance
    /// </summary>
    /// 
    public void LeaveAlliance()
    {
        StartCoroutine(ILeaveAlliance());
    }

    /// <summary>
    /// Handles three outcomes: success, the server's error for a king, and any other failure, each
    /// with its own notification.
    /// </summary>
    private IEnumerator ILeaveAlliance()
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.LeaveAlliance(response));
        if (response.Code == 200)
        {
            // On success the client leaves the alliance chat channel, named from the AllianceId
            // still held on the user, and drops alliance gifts and alliance events, then refreshes
            // their views, so nothing from the old alliance stays on screen.
            if (Game.Instance.IsAllianceChatJoined)
            {
                // The channel name is built from the AllianceId still held on the user, so id 42
                // gives "alliance_42". The leave runs as a separate coroutine that is not awaited.
                StartCoroutine(ILeaveChannel("alliance_" + m_GameInstance.User.AllianceId));
                Game.Instance.IsAllianceChatJoined = false;
            }
            Game.Instance.PlayerAllianceGifts = new List<AllianceGift>();
            uiScripts.uiAllianceGiftsNotify.OnUpdateEvent();
            UINotification.Instance.Show(I2.Loc.ScriptLocalization.LeaveAlliance, I2.Loc.ScriptLocalization.LeaveAllianceSuccess, "advisor_circle");
            Game.Instance.GameEvents.RemoveAll(g => g.GameEventType == GameEvent.EventType.AllianceEvent);
            UpdateEventsInterface();
        }
        else if (response.Message["errorMessage"] != null && response.Message["errorMessage"].Value == "King cannot leave alliance")
        {
            // Chosen only when the server's errorMessage is exactly "King cannot leave alliance".
            UINotification.Instance.Show(I2.Loc.ScriptLocalization.LeaveAlliance, I2.Loc.ScriptLocalization.ErrorWonderKingCannotLeaveAlliance, "advisor_circle");
        }else
        {
            UINotification.Instance.Show(I2.Loc.ScriptLocalization.LeaveAlliance, I2.Loc.ScriptLocalization.LeaveAllianceFailed, "advisor_circle");
        }

        UnBlockUI();
    }
    #endregion LeaveAlliance

    #region CheckAllianceAcronym

    public void CheckAllianceAcronym(string acronym, Action<bool> callback)
    {
        StartCoroutine(ICheckAllianceAcronym(acronym, callback));
    }


    /// <summary>
    /// The callback's true means the acronym is taken. A failed request or a missing "acronymTaken"
    /// key also reports true, so an unchecked acronym is treated as unavailable.
    /// </summary>
    private IEnumerator ICheckAllianceAcronym(string allianceAcronym, Action<bool> callback)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.CheckAllianceAcronym(allianceAcronym, response));
        object value;
        if (response.Code == 200 && response.Message.TryGetValue("acronymTaken", out value))
        {
            bool acronymTaken = ConvertJson.ToBoolean(value);
            callback(acronymTaken);
        }
        else
        {
            callback(true);
        }

        UnBlockUI();
    }

    #endregion CheckAllianceAcronym

    #region CheckAllianceName

    public void CheckAllianceName(string name, Action<bool> callback)
    {
        StartCoroutine(ICheckAllianceName(name, callback));
    }


    /// <summary>
    /// Same rule as the acronym check, using the "nameTaken" key: any failure reports the name as
    /// taken.
    /// </summary>
    private IEnumerator ICheckAllianceName(string allianceName, Action<bool> callback)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.CheckAllianceName(allianceName, response));
        object value;
        if (response.Code == 200 && response.Message.TryGetValue("nameTaken", out value))
        {
            bool nameTaken = ConvertJson.ToBoolean(value);
            callback(nameTaken);
        }
        else
        {
            callback(true);
        }

        UnBlockUI();
    }


    #endregion CheckAllianceName

    #region CreateAlliance

    public void CreateAlliance(string allianceName, string allianceAcronym, Action<JSONNode> callback)
    {
        StartCoroutine(ICreateAlliance(allianceName, allianceAcronym, callback));
    }

    /// <summary>
    /// The callback receives null on success and the server's message on failure, so callers tell
    /// the two apart by the null.
    /// </summary>
    private IEnumerator ICreateAlliance(string allianceName, string allianceAcronym, Action<JSONNode> callback)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.CreateAlliance(allianceName, allianceAcronym, response));

        if (response.Code == 200)
        {
            callback(null);
          
        }
        else
        {
            callback(response.Message);
        }
        UnBlockUI();
    }

    #endregion CreateAlliance

    #region JoinAlliance


    /// <summary>
    /// Join by alliance id. The string overload joins by acronym and reports failures differently.
    /// </summary>
    public void JointAlliance(int id)
	{
		StartCoroutine(IJoinAlliance(id));
	}

	public void JointAlliance(string acronym)
	{
		StartCoroutine(IJoinAlliance(acronym));
	}

	IEnumerator IJoinAlliance(int id)
	{
		BlockUI();
		// The tracking call runs before the request, so an attempt is tracked even if the join
		// later fails.
		MobileAppTrackerHandler.TrackJoinAlliance (id.ToString());
		Response response = new Response();
		// Read before the request so that the first-join branch uses the state from before this
		// join.
		bool userHasNeverBeenInAlliance = Game.Instance.User.NeverBeenInAlliance;
		yield return StartCoroutine(RequestManager.Instance.RequestJoinAlliance(id, response));
		
		if(response.Code == 200)
		{
            if (!userHasNeverBeenInAlliance)
            {
                UINotification.Instance.Show(I2.Loc.ScriptLocalization.JoinAlliance, I2.Loc.ScriptLocalization.JoinAllianceSuccess, "advisor_circle");
            }
            // Notice 100 Gold message!
            if (userHasNeverBeenInAlliance)
            {
                // A first join shows the gold notice modal and hides the free gold button. A later
                // join gets only the short success notification.
                ShowGeneralModal(ScriptLocalization.JoinAlliance, ScriptLocalization.FreeGold, I2.Loc.ScriptLocalization.Get("Notice100Gold", true, 40));
                uiComponents.freeGoldButton.SetActive(false);
            }
		}
		else
		{
			UINotification.Instance.Show (I2.Loc.ScriptLocalization.JoinAlliance, I2.Loc.ScriptLocalization.JoinAllianceFailed, "error_icon");
		}
		UnBlockUI();
	}

	IEnumerator IJoinAlliance(string acronym)
	{
		BlockUI();
		MobileAppTrackerHandler.TrackJoinAlliance (acronym);
		Response response = new Response();
		bool userHasNeverBeenInAlliance = Game.Instance.User.NeverBeenInAlliance;
		yield return StartCoroutine(RequestManager.Instance.RequestJoinAlliance(acronym, response));
		
		if(response.Code == 200)
		{
            if (!userHasNeverBeenInAlliance)
            {
                // Unlike the id overload, a repeat join here shows a modal instead of a
                // notification.
                ShowGeneralModal(ScriptLocalization.JoinAlliance, string.Empty, I2.Loc.ScriptLocalization.JoinAllianceSuccess);
            }
            // Notice 100 Gold message!
            if (userHasNeverBeenInAlliance)
            {
                ShowGeneralModal(ScriptLocalization.JoinAlliance, ScriptLocalization.FreeGold, I2.Loc.ScriptLocalization.Get("Notice100Gold", true, 40));
                uiComponents.freeGoldButton.SetActive(false);
            }
		}
		else
		{
			// Appends the server's errorMessage when there is one. For example, "Failed" plus
			// "Alliance full" gives "Failed: Alliance full"; with no message the base text stands
			// alone.
			string errorMessage = string.Empty;
			object value;
			if (response.Message != null && response.Message.TryGetValue("errorMessage", out value))
			{
				errorMessage = ConvertJson.ToString(value);
			}
            ShowGeneralModal(I2.Loc.ScriptLocalization.JoinAlliance, string.Empty, I2.Loc.ScriptLocalization.JoinAllianceFailed + (!string.IsNullOrEmpty(errorMessage) ? ": " + errorMessage : string.Empty));
        }
        UnBlockUI();
	}

	#endregion

	#region Alliance

	public void GetAlliance()
	{
		StartCoroutine(IGetAlliance());
	}
    
	/// <summary>
	/// The response code is not checked. When "alliance" is missing, UpdateAlliance is raised with
	/// null.
	/// </summary>
	IEnumerator IGetAlliance()
	{
		BlockUI();
		Response response = new Response();

		yield return StartCoroutine(RequestManager.Instance.RequestGetAlliance(response));

		Alliance alliance = null;
		object allianceObj;
		if(response.Message.TryGetValue("alliance", out allianceObj))
		{
			alliance = new Alliance((JSONNode)allianceObj);
		}
        if (UpdateAlliance != null)
        {
            UpdateAlliance(alliance);

        }

		UnBlockUI();
	}

	#endregion

	#region JoinAllianceList


	public void GetJoinAlliances(string searchKey = null)
	{
		StartCoroutine(IGetJoinAlliances(searchKey));
	}

	/// <summary>
	/// Runs without blocking input. A null searchKey asks for the general list, and any other value
	/// searches by name.
	/// </summary>
	IEnumerator IGetJoinAlliances(string searchKey = null)
	{
		Response response = new Response();

		List<Alliance> joinAlliances = new List<Alliance>();

		yield return searchKey == null ? StartCoroutine(RequestManager.Instance.RequestGetJoinAlliances(response)) : StartCoroutine(RequestManager.Instance.RequestGetJoinAlliancesByName(searchKey, response));

		object alliances;
		if(response.Message.TryGetValue("alliances", out alliances))
		{
			JSONArray dataArray = (JSONArray) alliances;
			dataArray.ForEach(delegate(JSONNode allianceObject){
				Alliance alliance = new Alliance(allianceObject);
				joinAlliances.Add(alliance);
			});
		}

		if (joinAlliances != null)
		{
			// Puts "open" alliances before "join" ones. Pairs the comparer calls equal can be
			// reordered, because List.Sort is not stable.
			joinAlliances.Sort(SortByAllianceStatus);
		}

		// Replaces the cached list even when it is empty, so a failed or empty search clears
		// earlier results.
		Game.Instance.Alliances = joinAlliances;
		if (UpdateJoinAlliances != null)
		{
			UpdateJoinAlliances(joinAlliances);
		}
		yield return null;
	}

	/// <summary>
	/// Returns -1 for open against join and 1 for join against open. Any other pair, such as open
	/// against open or an unknown status, returns 0.
	/// </summary>
	static int SortByAllianceStatus(Alliance alliance1, Alliance alliance2)
	{
		if (alliance1.Status == "open" && alliance2.Status == "join") return -1;
		if (alliance1.Status == "join" && alliance2.Status == "open")  return 1;
		return 0;
	}
	#endregion

	#region GetAllianceMembers

	public void GetAllianceMembers()
	{
		StartCoroutine(IGetAllianceMembers());
	}

	/// <summary>
	/// Public so callers can also yield on it. Each member is parsed, and the entry whose UserId
	/// matches the current user is flagged IsHighlighted for the view.
	/// </summary>
	public IEnumerator IGetAllianceMembers()
	{
		BlockUI();
		Response response = new Response();

		yield return StartCoroutine(RequestManager.Instance.RequestAllianceMembers(response));

		List<AllianceMember> data = new List<AllianceMember>();
		object members;
		if(response.Message.TryGetValue("members", out members))
		{
			JSONArray dataArray = (JSONArray) members;
			dataArray.ForEach(delegate(JSONNode member){
				AllianceMember allianceMember = new AllianceMember(member);

				if (allianceMember.UserId == Game.Instance.User.Id)
				{
					allianceMember.IsHighlighted = true;
				}
				data.Add(allianceMember);
			});
		}
		if (UpdateAllianceMembers != null)
		{
			UpdateAllianceMembers(data);
		}

		// Input is unblocked before the final frame wait, after subscribers have the list.
		UnBlockUI();
		yield return null;	
	}
	#endregion

	#region LeaderBoard

	/// <summary>
	/// Starts the leaderboard coroutine with the chosen action and target.
	/// </summary>
	public void GetLeaderboard(UILeaderboardButton.LeaderboardActionType action, UILeaderboardButton.LeaderboardRequestFor forWho)
	{
		StartCoroutine(IGetLeaderboard(action, forWho));
	}


	/// <summary>
	/// Starts the coroutine that loads the leaderboard leaders.
	/// </summary>
	public void GetLeaderboardsLeaders()
	{
		StartCoroutine(IGetLeaderboardsLeaders());
	}
	#endregion
}
