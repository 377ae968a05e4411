/*
 * Sends player actions to the server and handles the replies for marches, map-zone subscriptions,
 * healing, training, avatar and name changes, gifts and bonuses, Facebook and Google Play account
 * links, account requests, in-app purchases and hero skill points. Most public methods build their
 * request data and start a coroutine that yields on a matching m_RequestManager or
 * RequestManager.Instance coroutine, which fills a Response whose Code and Message are checked
 * afterwards. Many of these coroutines wrap the request in BlockUI and UnBlockUI, which show and
 * fade out a full-screen preloader. Map-zone requests instead use ManageBottomLoader, which keeps
 * a shared counter of pending requests. Results reach the rest of the game through callbacks, the
 * UpdateUserName and UpdateStorePacks events, notifications, and state on Game.Instance or
 * AccountManager. Store packs are rebuilt inside a task queued through ScheduleTask, whose queue
 * is guarded by _queueLock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;
using I2.Loc;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    #region COROUTINES

    /// <summary>
    /// Builds the march request body and starts IStartMarch. The finish cell goes as two separate
    /// coordinates and the march type as a number. The "useHero" key is added only when lordInMarch
    /// is true and is otherwise absent from the body. A metrics event named after the march type is
    /// logged before the coroutine starts.
    /// </summary>
    public void StartMarch(Vector2 coordFinished, March.Type type, float duration, SimpleJson.JSONClass troopsJson
        , bool lordInMarch = false)
    {
        SimpleJson.JSONClass json = new SimpleJson.JSONClass();
        json.Add("troops", troopsJson);
        json.Add("finishCoordinateX", coordFinished.x);
        json.Add("finishCoordinateY", coordFinished.y);
        json.Add("marchTime", duration);
        json.Add("type", (float) type);
        if (lordInMarch)
        {
            json.Add("useHero", 1);
        }

        MetricsManagerHandler.Log_ActionKingdomView("Troop Selector", "March " + type.ToString());
        StartCoroutine(IStartMarch(json, type));
    }

    /// <summary>
    /// Works like StartMarch but sends a "resources" object in place of "troops" and always uses
    /// the Trade march type. Because Trade is fixed, IStartMarch's type-specific error branches
    /// never match here.
    /// </summary>
    public void StartTradeMarch(Vector2 coordFinished, float duration, SimpleJson.JSONClass contentJson)
    {
        SimpleJson.JSONClass json = new SimpleJson.JSONClass();
        json.Add("resources", contentJson);
        json.Add("finishCoordinateX", coordFinished.x);
        json.Add("finishCoordinateY", coordFinished.y);
        json.Add("marchTime", duration);
        json.Add("type", (int) March.Type.Trade);

        MetricsManagerHandler.Log_ActionKingdomView("Resource Selector", "March " + March.Type.Trade.ToString());
        StartCoroutine(IStartMarch(json, March.Type.Trade));
    }

    /// <summary>
    /// The full-screen preloader stays up for the whole server round trip. UnBlockUI runs only
    /// after every reply has been handled, so any notification is shown while the UI is still
    /// blocked.
    /// </summary>
    IEnumerator IStartMarch(SimpleJson.JSONClass json, March.Type marchType)
    {
        BlockUI();

        var response = new Response();

        yield return StartCoroutine(m_RequestManager.StartMarch(json, response));

        // A march the server took ends the shield; errors are told apart by substrings of the server
        // message, and only Reinforce and RallyJoin get specific errors.
        if (response.Code == 200)
        {
            // CheckForShield receives the march type, so whether the shield is affected can depend
            // on the kind of march.
            CheckForShield(marchType);
        }
        else
        {
            switch (marchType)
            {
                case March.Type.Reinforce:
                    // Each check looks for a substring anywhere in the server message text, so
                    // these branches depend on the exact wording the server uses. A message that
                    // matches none of them falls through to the generic "try again later" notice.
                    if (response.Message.ToString().IndexOf("March size is bigger than troop capacity") != -1)
                    {
                        UINotification.Instance.Show(ScriptLocalization.MarchSizeBiggerThanCapacityTitle,
                            ScriptLocalization.MarchSizeBiggerThanCapacityMessage,
                            "error_icon");
                    }
                    else if (response.Message.ToString().IndexOf("Target is not in the same kingdom") != -1)
                    {
                        UINotification.Instance.Show(ScriptLocalization.MarchTargetNotSameKingdomTitle,
                            ScriptLocalization.MarchTargetNotSameKingdomTMessage, "error_icon");
                    }
                    else if (response.Message.ToString().IndexOf("ER_DUP_ENTRY") != -1)
                    {
                        UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted,
                            ScriptLocalization.OneReinforceMarchMessage,
                            "error_icon");
                    }
                    else
                    {
                        UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted,
                            ScriptLocalization.PleaseTryAgainLater,
                            "error_icon");
                    }

                    break;

                case March.Type.RallyJoin:
                    if (response.Message.ToString().IndexOf("March size is bigger than troops capacity") != -1)
                    {
                        UINotification.Instance.Show(ScriptLocalization.MarchSizeBiggerThanCapacityTitle,
                            ScriptLocalization.MarchSizeBiggerThanCapacityMessage,
                            "error_icon");
                    }
                    else if (response.Message.ToString().IndexOf("Target is not in the same kingdom") != -1)
                    {
                        UINotification.Instance.Show(ScriptLocalization.MarchTargetNotSameKingdomTitle,
                            ScriptLocalization.MarchTargetNotSameKingdomTMessage, "error_icon");
                    }
                    else if (response.Message.ToString().IndexOf("ER_DUP_ENTRY") != -1)
                    {
                        UINotification.Instance.Show(ScriptLocalization.OneRallyMarchTitle,
                            ScriptLocalization.OneRallyMarchMessage,
                            "error_icon");
                    }
                    else
                    {
                        UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted,
                            ScriptLocalization.PleaseTryAgainLater,
                            "error_icon");
                    }

                    break;
            }

            // This check sits outside the switch, so it applies to every failed march type,
            // including Trade and any type without its own case.
            if (response.Message.ToString().IndexOf("Cannot modify active marches amount") != -1)
            {
                UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted,
                    ScriptLocalization.PleaseTryAgainLater,
                    "error_icon");
            }
        }

        // Waits one extra frame before UnBlockUI starts fading the preloader.
        yield return null;
        UnBlockUI();
    }

    /// <summary>
    /// Reorders listCells in place, so the caller's list is changed, then sends the cell ids in
    /// that order. Each of the four neighbours of the user's own cell, and the cell itself, is
    /// moved to the front if it is in the list. Because each one is inserted at index 0, the last
    /// one moved ends up first. For a user in cell (5,5) whose list holds all five, the list starts
    /// (5,5),(6,5),(4,5),(5,4),(5,6), followed by the other cells in their previous order. Cells
    /// that are not in the list are skipped.
    /// </summary>
    public void SubscribeToMapZone(
        List<Vector2> listCells, bool isFirstSubscribe = false)
    {
        List<Vector2> cellToSubscribeFirst = new List<Vector2>();
        Vector2 currentCell =
            CellSubscriptionManager.GridToCell(Game.Instance.User.X, Game.Instance.User.Y);

        cellToSubscribeFirst.Add(currentCell + new Vector2(0, 1));
        cellToSubscribeFirst.Add(currentCell - new Vector2(0, 1));
        cellToSubscribeFirst.Add(currentCell - new Vector2(1, 0));
        cellToSubscribeFirst.Add(currentCell + new Vector2(1, 0));
        cellToSubscribeFirst.Add(currentCell);

        foreach (var element in cellToSubscribeFirst)
        {
            if (listCells.Contains(element))
            {
                listCells.Remove(element);
                listCells.Insert(0, element);
            }
        }

        // Converts each cell to its id with CellSubscriptionManager.GetCellId, so the server
        // receives ids rather than grid vectors.
        var array = new SimpleJson.JSONArray();
        listCells.ForEach(x => { array.Add(new SimpleJson.JSONData(CellSubscriptionManager.GetCellId(x))); });

        StartCoroutine(ISubscribeToMapZone(array, isFirstSubscribe));
    }

    /// <summary>
    /// The show and hide calls to ManageBottomLoader are paired around the request. Other pending
    /// subscribe or unsubscribe requests keep the bottom loader visible until their own hide calls
    /// bring the counter to zero.
    /// </summary>
    IEnumerator ISubscribeToMapZone(SimpleJson.JSONArray array, bool isFirstSubscribe = false)
    {
        ManageBottomLoader(true);

        var response = new Response();

        yield return StartCoroutine(RequestManager.Instance.SubscribeOnMapZone(array, response,
            isFirstSubscribe));

        ManageBottomLoader(false);
        
        if (response.Code == 500)
        {
            yield break;
        }
    }

    /// <summary>
    /// A null or empty list sends no request and leaves the bottom loader untouched.
    /// </summary>
    public void UnSubscribeToMapZone(List<Vector2> listOfCells, bool isLastUnsubscribe = false)
    {
        if (listOfCells != null && listOfCells.Count > 0)
        {
            var array = new SimpleJson.JSONArray();
            listOfCells.ForEach(x => { array.Add(new SimpleJson.JSONData(CellSubscriptionManager.GetCellId(x))); });

            StartCoroutine(IUnSubscribeToMapZone(array, isLastUnsubscribe));
        }
    }

    /// <summary>
    /// Mirrors ISubscribeToMapZone, using the unsubscribe request and the isLastUnsubscribe flag.
    /// The shared loader counter is raised before the request and lowered after it.
    /// </summary>
    IEnumerator IUnSubscribeToMapZone(SimpleJson.JSONArray array, bool isLastUnsubscribe = false)
    {
        ManageBottomLoader(true);

        var response = new Response();

        yield return StartCoroutine(RequestManager.Instance.UnsubscribeOnMapZone(array, response,
            isLastUnsubscribe));

        ManageBottomLoader(false);

        if (response.Code == 500)
        {
            yield break;
        }

        if (response.Code == 200)
        {
        }
    }

    /// <summary>
    /// StartCoroutine runs IStartHeal up to its first yield before returning. The UI is therefore
    /// already blocked when the metrics event is logged.
    /// </summary>
    public void StartHeal(SimpleJson.JSONClass troops, bool instantHeal)
    {
        StartCoroutine(IStartHeal(troops, instantHeal));
        MetricsManagerHandler.Log_ActionCityView("Start Heal");
    }

    IEnumerator IStartHeal(SimpleJson.JSONClass troops, bool instantHeal)
    {
        BlockUI();

        var response = new Response();

        yield return StartCoroutine(m_RequestManager.StartHeal(response, troops, instantHeal));

        if (response.Code == 200)
        {
        }

        UnBlockUI();
    }

    #endregion

    /// <summary>
    /// Returns true when the gold balance is at least amount, so an amount equal to the balance is
    /// enough. Otherwise it returns false and opens a confirmation modal. The caller is expected to
    /// stop the action on false. The confirm button opens the store window if one is assigned and
    /// then closes the modal; the cancel button only closes it.
    /// </summary>
    public bool CheckIfEnoughGoldAvailable(int amount)
    {
        if (m_GameInstance.GoldAmount < amount)
        {
            Instance.uiModals.generalModalWithConfirmation.SetValues(delegate
                {
                    if (Instance.uiWindows.store != null)
                    {
                        UIWindow.Show(Instance.uiWindows.store, true);
                    }
                    Instance.uiModals.generalModalWithConfirmation.CloseModal();
                },
                Instance.uiModals.generalModalWithConfirmation.CloseModal,
                ScriptLocalization.NotEnoughGold,
                ScriptLocalization.Get("NotEnoughGoldGoToStoreToPurchase"),
                false);
            // The store-specific customisation is applied after SetValues and before the modal is
            // shown, so it acts on the values just set.
            Instance.uiModals.generalModalWithConfirmation.CustomizeForAskToBuyGold(); 
            UIModal.Instance.Show(Instance.uiModals.generalModalWithConfirmation.gameObject);
            
            return false;
        }

        return true;
    }

    public void ChangeUserAvatar(int avatarType, Action<bool> callback)
    {
        StartCoroutine(IChangeUserAvatar(avatarType, callback));
    }

    /// <summary>
    /// The UI is unblocked before the result is reported. On a 200 reply the local user's avatar is
    /// set from the integer cast to User.AvatarType before callback(true) runs, so the callback
    /// already sees the new avatar. Any other code leaves the avatar unchanged and calls
    /// callback(false).
    /// </summary>
    IEnumerator IChangeUserAvatar(int avatarType, Action<bool> callback)
    {
        var response = new Response();

        BlockUI();
        yield return StartCoroutine(m_RequestManager.ChangePlayerAvatar(avatarType, response));
        UnBlockUI();

        if (response.Code == 200)
        {
            Game.Instance.User.Avatar = (User.AvatarType) avatarType;
            callback(true);
        }
        else
        {
            callback(false);
        }
    }

    /// <summary>
    /// Removes from helpRequests every entry whose "userId" equals the local user's id; entries
    /// with no "userId" are kept. The array passed in is modified and then stored on Game.Instance.
    /// Matches are gathered first and removed in a second pass, so the array is not changed while
    /// the first loop enumerates it. The help-all button is shown or hidden according to
    /// Game.Instance.showHelpAll() after the new list is stored.
    /// </summary>
    void SetHelpRequests(SimpleJson.JSONArray helpRequests)
    {
        List<SimpleJson.JSONNode> nodesToRemove = new List<SimpleJson.JSONNode>();
        foreach (SimpleJson.JSONNode request in helpRequests)
        {
            object tmpValue;
            if (request.TryGetValue("userId", out tmpValue))
            {
                int userId = ConvertJson.ToInt32(tmpValue);
                if (userId == Game.Instance.User.Id)
                {
                    nodesToRemove.Add(request);
                }
            }
        }

        foreach (SimpleJson.JSONNode requestToRemove in nodesToRemove)
        {
            helpRequests.Remove(requestToRemove);
        }

        Game.Instance.setHelpsRequested(helpRequests);
        NGUITools.SetActive(uiComponents.helpAllButton, Game.Instance.showHelpAll());
    }

    public void SetUserName(string name)
    {
        StartCoroutine(ISetUserName(name));
    }

    /// <summary>
    /// Listeners to UpdateUserName get true only for a 200 reply and false for every other code.
    /// The null check lets this run when nothing is subscribed.
    /// </summary>
    IEnumerator ISetUserName(string name)
    {
        BlockUI();

        var response = new Response();

        yield return StartCoroutine(m_RequestManager.SetUserName(name, response));
        var nameUpdated = false;

        if (response.Code == 200)
        {
            nameUpdated = true;
        }

        if (UpdateUserName != null)
        {
            UpdateUserName(nameUpdated);
        }

        UnBlockUI();
    }

    public void CollectSecretGift()
    {
        StartCoroutine(ICollectSecretGift());
    }

    /// <summary>
    /// The confirmation notification is shown whatever code the reply has. Its text is the title of
    /// the reward item uiSecretGift holds before Set is called with the new data. Set then receives
    /// the "secretGift" node from the reply, or null when the reply has none.
    /// </summary>
    public IEnumerator ICollectSecretGift()
    {
        BlockUI();

        var response = new Response();

        yield return StartCoroutine(m_RequestManager.CollectSecretGift(response));

        var textNotification = string.Empty;

        textNotification += uiScripts.uiSecretGift.RewardItem.GetTitle();

        UINotification.Instance.Show(ScriptLocalization.CollectSecretGiftConfirmation, textNotification,
            "chest_open");

        SimpleJson.JSONNode secretGift = null;
        object tmpValue;
        if (response.Message.TryGetValue("secretGift", out tmpValue))
        {
            secretGift = (SimpleJson.JSONNode) tmpValue;
        }

        uiScripts.uiSecretGift.Set(secretGift);

        UnBlockUI();
    }

    public void CollectDailyBonus(Action callback, bool videoAd = false, bool facebookLike = false,
        bool autoClose = false)
    {
        StartCoroutine(ICollectDailyBonus(callback, videoAd, facebookLike, autoClose));
    }

    /// <summary>
    /// The UI is unblocked before waiting for the end of the frame. After that wait, a 200 reply
    /// runs callback and any other code shows the general "try again later" modal. The three flags
    /// are passed to the request unchanged.
    /// </summary>
    public IEnumerator ICollectDailyBonus(Action callback, bool videoAd = false, bool facebookLike = false,
        bool autoClose = false)
    {
        var response = new Response();
        BlockUI();

        yield return StartCoroutine(m_RequestManager.CollectDailyReward(response, videoAd, facebookLike, autoClose));
        UnBlockUI();

        yield return new WaitForEndOfFrame();
        if (response.Code == 200)
        {
            callback();
        }
        else
        {
            ShowGeneralModal(ScriptLocalization.ActionNotCompleted, string.Empty,
                ScriptLocalization.PleaseTryAgainLater);
        }
    }

    #region FACEBOOK

    public void FacebookLinkAccount(string fbUserId, string fbUserAccessToken, Action FailedResponse,
        Action<SimpleJson.JSONNode, bool> SuccesfulResponse)
    {
        StartCoroutine(IFacebookLinkAccount(fbUserId, fbUserAccessToken, FailedResponse, SuccesfulResponse));
    }

    /// <summary>
    /// If the game has not been initialised yet, IInitGame is run to completion before the link
    /// request is sent. Only code 500 counts as failure; any other code marks the account
    /// Facebook-authenticated. The Facebook modal is opened only when it is not already active, so
    /// it is never shown twice. SuccesfulResponse gets the server message and false.
    /// </summary>
    IEnumerator IFacebookLinkAccount(string fbUserId, string fbUserAccessToken, Action FailedResponse,
        Action<SimpleJson.JSONNode, bool> SuccesfulResponse)
    {
        var response = new Response();
        if (!isGameInit)
        {
            yield return StartCoroutine(IInitGame());
        }

        yield return StartCoroutine(m_RequestManager.LinkFacebookAccount(response, fbUserId, fbUserAccessToken));
        if (response.Code == 500)
        {
            Debug.LogError("Facebook link account error: " + (string) response.Message);
            FailedResponse();
        }
        else
        {
            AccountManager.IsFbAuthentificated = true;

            if (!Instance.uiModals.facebookModal.gameObject.activeSelf)
            {
                UIModal.Instance.Show(Instance.uiModals.facebookModal.gameObject);
            }

            SuccesfulResponse(response.Message, false);
        }
    }

    /// <summary>
    /// Also treats any code other than 500 as success. It calls SuccesfulResponse with null and
    /// true, which lets the shared handler tell this step apart from the initial link, where it
    /// gets the message and false.
    /// </summary>
    public IEnumerator IChooseFacebookLinkAccount(string account, Action FailedResponse,
        Action<SimpleJson.JSONNode, bool> SuccesfulResponse)
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.ChooseFacebookLinkAccount(response, account));
        if (response.Code == 500)
        {
            FailedResponse();
        }
        else
        {
            AccountManager.IsFbAuthentificated = true;
            SuccesfulResponse(null, true);
        }
    }

    public void DisconnectFacebookAccount()
    {
        StartCoroutine(IDisconnectFacebookAccount());
    }

    /// <summary>
    /// Only a 200 reply clears the Facebook flag, refreshes the connectivity options and shows the
    /// notice. The SDK is logged out only when it has been initialised.
    /// </summary>
    public IEnumerator IDisconnectFacebookAccount()
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.DisconnectFacebookAccount(response));
        if (response.Code == 200)
        {
            AccountManager.IsFbAuthentificated = false;
            uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>()
                .RefreshFacebookOptions();
            if (Facebook.Unity.FB.IsInitialized)
            {
                Facebook.Unity.FB.LogOut();
            }

            UINotification.Instance.Show("Facebook account disconnected",
                "You have successfully disconnected your Facebook account", "fb_icon_round");
        }
    }

    #endregion

    #region GOOGLE PLAY

    public void GooglePlayLinkAccount(string gpUserId, string gpUserAccessToken, Action FailedResponse,
        Action<SimpleJson.JSONNode, bool> SuccesfulResponse)
    {
        StartCoroutine(IGooglePlayLinkAccount(gpUserId, gpUserAccessToken, FailedResponse, SuccesfulResponse));
    }

    /// <summary>
    /// Unlike the Facebook version, this neither initialises the game first nor sets
    /// IsGPAuthentificated. The flag is set later by IChooseGooglePlayLinkAccount or
    /// ISwitchGooglePlayAccount. Any code other than 500 passes the server message and false to
    /// SuccesfulResponse.
    /// </summary>
    IEnumerator IGooglePlayLinkAccount(string gpUserId, string gpUserAccessToken, Action FailedResponse,
        Action<SimpleJson.JSONNode, bool> SuccesfulResponse)
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.LinkGooglePlayAccount(response, gpUserId, gpUserAccessToken));
        if (response.Code == 500)
        {
            Debug.LogError("Google Play  link account error: " + (string) response.Message);
            FailedResponse();
        }
        else
        {
            SuccesfulResponse(response.Message, false);
        }
    }

    public IEnumerator IChooseGooglePlayLinkAccount(string account, Action FailedResponse,
        Action<bool> SuccesfulResponse)
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.ChooseGooglePlayLinkAccount(response, account));
        if (response.Code == 500)
        {
            FailedResponse();
        }
        else
        {
            AccountManager.IsGPAuthentificated = true;
            SuccesfulResponse(true);
        }
    }

    /// <summary>
    /// Treats any code other than 500 as success: it marks the account Google Play-authenticated
    /// and calls SuccesfulResponse(true).
    /// </summary>
    public IEnumerator ISwitchGooglePlayAccount(Action FailedResponse, Action<bool> SuccesfulResponse)
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.SwitchGooglePlayAccount(response));
        if (response.Code == 500)
        {
            FailedResponse();
        }
        else
        {
            AccountManager.IsGPAuthentificated = true;
            SuccesfulResponse(true);
        }
    }

    public bool HasProgress(string gpUserId)
    {
        return true;
    }

    /// <summary>
    /// Clears the Google Play state on the client only, without sending a request. The connectivity
    /// options are refreshed before signing out, and signing out happens only while
    /// isSocialAuthenticated is set.
    /// </summary>
    public void DisconnectGooglePlayAccount()
    {
        AccountManager.IsGPAuthentificated = false;
        uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshGooglePlayOptions();
        if (isSocialAuthenticated)
        {
            SocialSignOut();
        }
        UINotification.Instance.Show("Google Play account disconnected",
            "You have successfully disconnected your Goole Play account", "google_play_services_button");
    }

    /// <summary>
    /// Performs the same steps as DisconnectGooglePlayAccount, but only after the server answers
    /// 200. With any other code nothing changes and no notice is shown.
    /// </summary>
    public IEnumerator IDisconectGooglePlayAccount()
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.DisconnectGooglePlayAccount(response));
        if (response.Code == 200)
        {
            AccountManager.IsGPAuthentificated = false;
            uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>()
                .RefreshGooglePlayOptions();
            if (isSocialAuthenticated)
            {
                SocialSignOut();
            }

            UINotification.Instance.Show("Google Play account disconnected",
                "You have successfully disconnected your Goole Play account", "google_play_services_button");
        }
    }

    public void CheckCompletedAchievments()
    {
        StartCoroutine(ICheckCompletedAchievments());
    }

    /// <summary>
    /// Waits until isInitialising is false before asking for completed quests. Each returned quest
    /// id in the switch unlocks the achievement named after it, for example quest 47 unlocks
    /// "ACHIEVEMENT_ID_QUEST_47". Ids not listed are ignored. The power and hero-level achievements
    /// are checked after the quest reply whatever its code.
    /// </summary>
    IEnumerator ICheckCompletedAchievments()
    {
        var response = new Response();
        yield return new WaitWhile(() => isInitialising == true);
        yield return StartCoroutine(m_RequestManager.GetCompletedQuests(response));
        if (response.Code == 200)
        {
            SimpleJson.JSONArray questsJSONArray =
                DictionaryExtensions.GetValue(response.Message, "quests") as SimpleJson.JSONArray;
            foreach (SimpleJson.JSONNode questSJONNode in questsJSONArray)
            {
                int questID = ConvertJson.ToInt32(DictionaryExtensions.GetValue(questSJONNode, "id"));
                switch (questID)
                {
                    case 31:
                        GameManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_31");
                        break;
                    case 47:
                        GameManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_47");
                        break;
                    case 55:
                        GameManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_55");
                        break;
                    case 120:
                        GameManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_120");
                        break;
                    case 147:
                        GameManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_147");
                        break;
                    case 645:
                        GameManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_645");
                        break;
                    case 509:
                        GameManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_509");
                        break;
                    case 578:
                        GameManager.Instance.UnlockAchievement("ACHIEVEMENT_ID_QUEST_578");
                        break;
                    default:
                        break;
                }
            }
        }

        if (Game.Instance.User.Power >= 1000)
        {
            UnlockAchievement("ACHIEVEMENT_ID_POWER_1000");
        }

        if (m_GameInstance.HeroHandler.Hero.Level >= 3)
        {
            UnlockAchievement("ACHIEVEMENT_ID_HERO_LEVEL_3");
        }
    }

    #endregion

    #region ACCOUNT MANAGEMENT FUNCTIONS

    public void CreateNewAccount(string email, string password, System.Action<Response> callback)
    {
        StartCoroutine(ICreateNewAccount(email, password, callback));
    }

    /// <summary>
    /// The raw Response is passed to the callback whatever its code, so the caller decides how to
    /// handle errors. A null callback is allowed. ILogOutAccount and IForgotAccountPassword follow
    /// the same pattern.
    /// </summary>
    IEnumerator ICreateNewAccount(string email, string password, System.Action<Response> callback)
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.CreateNewAccount(email, password, response));
        if (callback != null)
        {
            callback(response);
        }
    }

    public void LogOutAccount(System.Action<Response> callback)
    {
        StartCoroutine(ILogOutAccount(callback));
    }

    IEnumerator ILogOutAccount(System.Action<Response> callback)
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.LogOutAccount(response));
        if (callback != null)
        {
            callback(response);
        }
    }

    public void ForgotAccountPassword(string account, System.Action<Response> callback)
    {
        StartCoroutine(IForgotAccountPassword(account, callback));
    }

    IEnumerator IForgotAccountPassword(string account, System.Action<Response> callback)
    {
        var response = new Response();
        yield return StartCoroutine(m_RequestManager.ForgotAccountPassword(account, response));
        if (callback != null)
        {
            callback(response);
        }
    }

    #endregion ACCOUNT MANAGEMENT FUNCTIONS

    #region TRAINING

    public void StartTrain(uint tier, uint type, uint amount)
    {
        StartCoroutine(IStartTrain(tier, type, amount));
    }

    /// <summary>
    /// The training event goes to the tracking handler before the request is sent, so it is
    /// recorded even when the server rejects the training.
    /// </summary>
    IEnumerator IStartTrain(uint tier, uint type, uint amount)
    {
        var response = new Response();

        BlockUI();
        MobileAppTrackerHandler.TrackTrainTroops(tier, type, amount);
        yield return StartCoroutine(m_RequestManager.Train(tier, type, amount, response));

        if (response.Code == 200)
        {
        }

        UnBlockUI();
    }

    #endregion

    #region PURCHASING

    /// <summary>
    /// Fire-and-forget logging: the response object is never read after the request runs.
    /// LogEnterMoreDetailsStorePack works the same way, with the pack's external id added.
    /// </summary>
    public void LogEnterStore()
    {
        Response logEnterStoreResponse = new Response();
        StartCoroutine(m_RequestManager.LogEnterStore(logEnterStoreResponse));
    }

    public void LogEnterMoreDetailsStorePack(string externalId)
    {
        Response logMoreDetailsStoreResponse = new Response();
        StartCoroutine(m_RequestManager.LogMoreDetailsStorePack(logMoreDetailsStoreResponse, externalId));
    }


    #endregion PURCHASING

    #region WorkerThread

    /// <summary>
    /// Adds the task under _queueLock, which serialises access to TaskQueue with any other code
    /// that takes the same lock. While 100 tasks are already queued, newTask is dropped without any
    /// signal to the caller.
    /// </summary>
    public void ScheduleTask(Task newTask)
    {
        lock (_queueLock)
        {
            if (TaskQueue.Count < 100)
            {
                TaskQueue.Enqueue(newTask);
            }
        }
    }

    #endregion

    #region In App Purchasing

    /// <summary>
    /// Resets retryValidateNo, so PurchaseFinished's single silent retry is counted per purchase. A
    /// unique offer or a subscription is marked unavailable before the store purchase starts,
    /// whatever its outcome.
    /// </summary>
    public void BuyPackage(IAPStoreProduct storeProduct)
    {
        retryValidateNo = 0;
        if (storeProduct.IsUniqueOffer ||
            storeProduct.Type == IAPStoreProduct.PackType.Subscription)
        {
            storeProduct.IsAvailable = false;
        }

        IAPStoreManager.Instance.PurchaseProduct(storeProduct, PurchaseFinished);
    }

    /// <summary>
    /// Keeps only digit characters, so "$4.99" becomes "499".
    /// </summary>
    private string GetNumbers(string input)
    {
        return new string(input.Where(char.IsDigit).ToArray());
    }

    /// <summary>
    /// Exactly one of four branches runs: validated, a store-side failure, a failed validation that
    /// still has a transaction, or any other failure. After the branch, the store product view is
    /// refreshed in every case.
    /// </summary>
    public void PurchaseFinished(bool validated, bool failWhenPurchasingInAppStore, IAPStoreProduct sp,
        IAPTransaction transaction)
    {
        Debug.Log("iap> Purchase FINISHED ---->>>> validated = " + validated +
                  " failedWhenPurchasingInStore: " + failWhenPurchasingInAppStore);

        if (validated)
        {
            float price;

            Dictionary<string, object> iapParameters = new Dictionary<string, object>();
            iapParameters.Add("Package Name", sp.PackName);
            iapParameters.Add("Package ID", sp.ProductId);

            // The price is parsed after the currency code is removed from the display string. For
            // example, with code "USD", "USD 4.99" becomes " 4.99", which parses to 4.99. When
            // parsing fails, no purchase is logged to Facebook, but the tracking handler below
            // still gets the unparsed string.
            string amount = sp.Price.Replace(IAPStoreManager.Instance.currencyCode, string.Empty);

            if (float.TryParse(amount, out price))
            {
                if (!Facebook.Unity.FB.IsInitialized)
                {
                    // If the SDK is not initialised yet, the purchase is logged from Init's
                    // completion callback. Both the price and the parameter dictionary are
                    // captured by the lambda.
                    Facebook.Unity.FB.Init(() =>
                    {
                        Facebook.Unity.FB.LogPurchase(price, IAPStoreManager.Instance.currencyCode, iapParameters);
                    });
                }
                else
                {
                    Facebook.Unity.FB.LogPurchase(price, IAPStoreManager.Instance.currencyCode, iapParameters);
                }
            }
            else
            {
            }

            MobileAppTrackerHandler.TrackPurchaseCompleted(amount, sp.ProductId, sp.PackName,
                IAPStoreManager.Instance.currencyCode);

            UINotification.Instance.Show(ScriptLocalization.PurchaseCompletedSubTitle,
                ScriptLocalization.PurchaseCompletedMessage, "advisor_circle");

            if (uiScripts.store.gameObject.activeSelf)
            {
                uiScripts.store.products.UpdateView();
            }

            // When the bought product is an asset-bundle pack and the special-pack display has a
            // child, a click is simulated on that child's close button. This closes the pack view
            // after purchase.
            if ((sp is IAPStoreProductAssetBundle) &&
                Instance.uiWindows.specialPackDisplay.transform.childCount > 0)
            {
                Transform child = Instance.uiWindows.specialPackDisplay.transform.GetChild(0);
                UIStoreIAPProductAssetBundle assetBundle =
                    child.GetComponent(typeof(UIStoreIAPProductAssetBundle)) as UIStoreIAPProductAssetBundle;
                if (assetBundle != null)
                {
                    assetBundle.closeButton.SendMessage("OnClick");
                }
            }
        }
        else if (failWhenPurchasingInAppStore)
        {
            UINotification.Instance.Show(ScriptLocalization.PurchaseNotCompletedSubTitle,
                ScriptLocalization.PurchaseNotCompletedAppStoreFault, "error_icon");
        }
        else if (transaction != null)
        {
            // The first validation failure that still has a transaction only raises
            // retryValidateNo and shows nothing. From the second failure on, the player is told to
            // restart the app.
            if (retryValidateNo == 0)
            {
                retryValidateNo++;
            }
            else
            {
                UINotification.Instance.Show(ScriptLocalization.PurchaseNotCompletedSubTitle,
                    ScriptLocalization.PurchaseNotCompletedMessageRestartApp, "error_icon");
            }
        }
        else
        {
            UINotification.Instance.Show(ScriptLocalization.PurchaseNotCompletedSubTitle,
                ScriptLocalization.PurchaseNotCompletedMessage, "error_icon");
        }

        Instance.uiScripts.store.products.UpdateView();
        Debug.Log("Purchase finished: ");
    }

    /// <summary>
    /// The two boost dictionaries are replaced during this call, but the product list is rebuilt
    /// only when the queued task runs. The JSON array is read once here, so the task uses the array
    /// that was current at call time. Each pack with an empty download path becomes a plain
    /// IAPStoreProduct; any other pack becomes an IAPStoreProductAssetBundle. When the list has
    /// been assigned, the store manager reloads products and UpdateStorePacks is raised from inside
    /// the task.
    /// </summary>
    public void RefreshStorePacks()
    {
        SimpleJson.JSONArray storePacksJSONArray = Game.Instance.StorePacks;
        ItemsHandler.BoostsInActiveStorePacks = new Dictionary<string, string>();
        ItemsHandler.PromoPacksWithTempBoosts = new Dictionary<string, string>();
        ScheduleTask(new Task(() =>
        {
            // A fresh list is filled and only then assigned, rather than the old one being cleared,
            // so readers never see a list half filled.
            List<IAPStoreProduct> storeItems = new List<IAPStoreProduct>();

            if (Debug.isDebugBuild)
            {
                Console.WriteLine(Environment.NewLine + "[XXX] Store packs: " + storePacksJSONArray);
            }

            foreach (SimpleJson.JSONNode product in storePacksJSONArray)
            {
                IAPStoreProductFormatter productFormatter = new IAPStoreProductFormatter(product);

                if (string.IsNullOrEmpty(productFormatter.DownloadPath))
                {
                    storeItems.Add(new IAPStoreProduct(productFormatter.PackType,
                        productFormatter.ProductBackEndId, productFormatter.ProductId, productFormatter.PackName,
                        productFormatter.GoldAmount, productFormatter.DaysSubscription,
                        productFormatter.ProductOffering, productFormatter.ProductItems,
                        productFormatter.IsUniqueOffer, productFormatter.Position,
                        productFormatter.StartDate, productFormatter.EndDate, productFormatter.SpecialTitle,
                        productFormatter.SpecialTitleDescription, productFormatter.ExpireDate));
                }
                else
                {
                    var assetBundleProduct = new IAPStoreProductAssetBundle(productFormatter.PackType,
                        productFormatter.ProductBackEndId, productFormatter.ProductId, productFormatter.PackName,
                        productFormatter.GoldAmount,
                        productFormatter.DaysSubscription, productFormatter.ProductOffering,
                        productFormatter.ProductItems,
                        productFormatter.SpecialTitle, productFormatter.SpecialTitleDescriptionKey,
                        productFormatter.DownloadPath, productFormatter.StartDate, productFormatter.EndDate,
                        productFormatter.IsUniqueOffer, productFormatter.ExpireDate,
                        productFormatter.FakeTimerDuration, productFormatter.Position, productFormatter.BundleName);

                    storeItems.Add(assetBundleProduct);
                }
            }
            m_GameInstance.InAppPurchaseStoreItems = storeItems;

            IAPStoreManager.Instance.LoadProducts(null);

            if (UpdateStorePacks != null)
            {
                UpdateStorePacks();
            }
        }));
    }

    #endregion

    /// <summary>
    /// The fade tween that UnBlockUI may still be running is killed and the alpha set back to 1.
    /// Without this, that tween's completion handler could hide the preloader after the UI has been
    /// blocked again. Without a UIWidget the preloader is simply activated.
    /// </summary>
    public void BlockUI()
    {
        NGUITools.SetActive(uiComponents.fullScreenPreloader, false);
        UIWidget fullScreenPreloaderWidget =
            uiComponents.fullScreenPreloader.GetComponent<UIWidget>();
        if (fullScreenPreloaderWidget != null)
        {
            HOTween.Kill("UnBlockUITween");
            fullScreenPreloaderWidget.alpha = 1f;
            NGUITools.SetActive(uiComponents.fullScreenPreloader, true);
        }
        else
        {
            NGUITools.SetActive(uiComponents.fullScreenPreloader, true);
        }
    }

    /// <summary>
    /// Fades the preloader's alpha to 0 over 0.2 seconds and deactivates it when the fade ends;
    /// without a UIWidget it is hidden at once. Unlike ManageBottomLoader there is no count, so a
    /// single UnBlockUI hides the preloader even while other blocking coroutines are still waiting.
    /// </summary>
    public void UnBlockUI()
    {
        UIWidget fullScreenPreloaderWidget = uiComponents.fullScreenPreloader.GetComponent<UIWidget>();
        if (fullScreenPreloaderWidget != null)
        {
            NGUITools.SetActive(uiComponents.fullScreenPreloader, true);
            HOTween.Kill("UnBlockUITween");
            HOTween.To(fullScreenPreloaderWidget, .2f, new TweenParms()
                .Prop("alpha", 0)
                .Id("UnBlockUITween")
                .Ease(EaseType.Linear)
                .OnComplete(delegate
                {
                    NGUITools.SetActive(uiComponents.fullScreenPreloader, false);
                }));
        }
        else
        {
            NGUITools.SetActive(uiComponents.fullScreenPreloader, false);
        }
    }

    /// <summary>
    /// Each true call must be paired with a false call. For example, two map requests raise the
    /// counter to 2; the first to finish lowers it to 1 and the loader stays visible; the second
    /// brings it to 0 and hides the loader. The counter is not clamped, so an unpaired false call
    /// takes it below zero.
    /// </summary>
    public void ManageBottomLoader(bool show)
    {
        if (show)
        {
            m_NrOfRequestsForBottomLoader++;
        }
        else
        {
            m_NrOfRequestsForBottomLoader--;
        }

        if (m_NrOfRequestsForBottomLoader > 0)
        {
            NGUITools.SetActive(uiComponents.bottomLeftPreloader, true);
        }
        else
        {
            NGUITools.SetActive(uiComponents.bottomLeftPreloader, false);
        }
    }

    #region Stats

    public void AddHeroSkillPoints(SimpleJson.JSONClass skillPoints)
    {
        StartCoroutine(IAddHeroSkillPoints(skillPoints));
    }

    /// <summary>
    /// On any code other than 200, a modal is shown and the locally applied points are rolled back.
    /// Each key of skillPoints is a skill id and each value is the number of points spent on it,
    /// removed one at a time. For example, {"3": 2, "7": 1} removes two points from skill 3 and one
    /// from skill 7, so pointsRemoved becomes 3.
    /// </summary>
    public IEnumerator IAddHeroSkillPoints(SimpleJson.JSONClass skillPoints)
    {
        var response = new Response();

        yield return StartCoroutine(m_RequestManager.AddSkillPoints(skillPoints, response));

        if (response.Code == 200)
        { }
        else
        {
            Instance.ShowGeneralModal("Failed add points", String.Empty,
                "Couldn't add hero skill points. Please try later");

            int pointsRemoved = 0;
            foreach (KeyValuePair<string, SimpleJson.JSONNode> skill in skillPoints.NodesWithKeys)
            {
                int skillId = ConvertJson.ToInt32(skill.Key);
                int pointsSpent = ConvertJson.ToInt32(skill.Value.Value);

                for (int i = 0; i < pointsSpent; i++)
                {
                    m_GameInstance.HeroHandler.Hero.RemovePointFromSkill(skillId);
                    pointsRemoved++;
                }
            }

            // The points taken off the skills go back to the available skill points (AddPointToSkill
            // took them from the pool; RemovePointFromSkill leaves the pool alone).
            m_GameInstance.HeroHandler.Hero.SetAvailableSkillPoints(
                m_GameInstance.HeroHandler.Hero.AvailableSkillPoints + pointsRemoved);
        }
    }

    #endregion

    #region UserSettings

    /// <summary>
    /// Starts IChangePushNotificationSettings with the changed items as a coroutine on this
    /// MonoBehaviour.
    /// </summary>
    public void ChangePushNotificationSettings(PushSettingsItem[] modifiedItems)
    {
        StartCoroutine(IChangePushNotificationSettings(modifiedItems));
    }

    #endregion
}
