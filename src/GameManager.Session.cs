using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The session start (login and filling the game from the reply), the server pushes that keep it
/// up to date, chat channels, Google Play sign-in, and the smaller actions the windows call.
/// The login reply is described at the top of stubs/GameServer/Routes.Login.cs.
/// </summary>
public partial class GameManager : MonoBehaviour
{
    public static event Action<List<ChatMessage>> UpdateChatHistory;
    public static event Action<ChatMessage> UpdateChatMessage;
    public static event Action<string> UpdateUserCountry;
    public static event Action<string> UpdateAllianceCountry;

    #region Init

    public IEnumerator IInitGame(LoginParams loginParams = null, bool showBlockUI = true)
    {
        // A second start while one runs waits for it instead of logging in twice.
        if (isInitialising)
        {
            yield return new WaitWhile(() => isInitialising);
            yield break;
        }
        isInitialising = true;
        if (showBlockUI)
        {
            BlockUI();
        }
        m_RequestManager = RequestManager.Instance;

        JSONClass data = new JSONClass();
        if (loginParams != null)
        {
            data.Add("email", loginParams.Email);
            data.Add("password", loginParams.Password);
        }
        data.Add("deviceId", AccountManager.DeviceId);
        data.Add("language", LocalizationManager.CurrentLanguage);

        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.Login(data, response));
        if (response.Code != 200)
        {
            InitGameFinished(false);
            // A refused e-mail login leaves the game as it was and tells the server's answer.
            if (loginParams != null)
            {
                UINotification.Instance.Show(ScriptLocalization.AccountSignIn, ScriptLocalization.AccountSignInFailed + ": " + response.Message["errorMessage"].Value, "error_icon");
            }
            else
            {
                uiModals.noInternetConnectionModal.SetActive(true);
            }
            UnBlockUI();
            yield break;
        }

        ResetData();
        DefineGameEventDelegates();
        DefineGameEventDelegatesHeroEquipment();
        DefineGameEventDelegatesResearch();
        SetGameData(response.Message);

        InitGameFinished(true);
        uiModals.noInternetConnectionModal.SetActive(false);
        uiScripts.uiChatPreview.gameObject.SetActive(true);
        UnBlockUI();
        if (m_GameInstance.isDailyBonusAvailable)
        {
            ShowDailyRewardModal();
        }
    }

    // Fills Game and the city from the login reply.
    private void SetGameData(JSONNode login)
    {
        Game game = m_GameInstance;
        game.User = new User(login["user"]);
        AccountManager.IsFbAuthentificated = login["user"]["facebookLinked"].AsBool;
        AccountManager.IsGPAuthentificated = login["user"]["googlePlayLinked"].AsBool;
        SetTopMenuLabel("Player Name", game.User.Name);
        uiComponents.userAvatar.spriteName = "avatar_" + (int)game.User.Avatar;
        game.Kingdoms = new Kingdoms(login["kingdoms"]);
        Game.KingdomLandmarks = login["landmarks"].Select(l => new Landmark(ConvertJson.ToUInt32(l["k"]), ConvertJson.ToUInt32(l["id"]), l["coordinates"])).ToArray();
        game.GameEvents.AddRange(login["events"].Select(GameEvent.FromJson));
        UpdateEventsInterface();
        uiScripts.uiKingdomViewTopMenu.UpdateKvKButton();
        game.TimeOffset = TimeSpan.FromSeconds(login["serverTime"].AsDouble) - (DateTime.UtcNow - DateTime.UnixEpoch);
        game.Bonuses = new Bonuses(login["bonuses"]);
        game.Requirements = new Requirements(login["requirements"]);
        game.TrainCapacity = ConvertJson.ToUInt32(login["trainCapacity"]);
        game.MarchSize = ConvertJson.ToUInt32(login["marchSize"]);
        game.VideoAdsMinTimer = login["videoAdsMinTimer"].AsInt;
        SetResources(login);

        troops = new List<Troop>();
        foreach (JSONNode troop in login["troopTypes"])
        {
            troops.Add(new Troop(troop));
        }
        game.UserTroops = login["troops"];
        // The troops' strong/weak tables are filled once a run (Game keeps them).
        if (game.TroopStrongAgainst.Count == 0)
        {
            uiScripts.uiBarracks.SetTroopsStats();
        }
        foreach (JSONNode building in login["buildings"])
        {
            SetBuilding(new Building(building));
        }
        foreach (KeyValuePair<string, JSONNode> research in login["researches"].NodesWithKeys)
        {
            game.Researches[ConvertJson.ToInt32(research.Key)].CurrentLevel = ConvertJson.ToByte(research.Value);
        }
        foreach (JSONNode boost in login["boosts"])
        {
            game.ActiveBoosts.Add(new Booster(boost));
        }
        foreach (KeyValuePair<string, JSONNode> knight in login["knights"].NodesWithKeys)
        {
            game.Knights[ConvertJson.ToUInt32(knight.Key)] = new Knight(ConvertJson.ToUInt32(knight.Key), knight.Value);
        }

        JSONNode items = login["items"];
        game.Items.ItemDetails = items["details"];
        game.Items.StoreItems = items["store"];
        game.Items.AllianceStoreItems = items["allianceStore"];
        game.Items.PlayerBlackMarketItems = items["blackMarket"];
        game.Items.PlayerItems = items["owned"];

        game.HeroHandler.SetHeroLevelsDetails(login["heroLevels"]);
        game.HeroHandler.SetHeroSkillsDetails(login["heroSkills"]);
        game.HeroHandler.SetHero(new Hero(login["hero"]));
        game.HeroHandler.Stamina = new HeroStamina(login["hero"]["stamina"]);
        foreach (JSONNode definition in login["equipmentItems"])
        {
            game.AvailableEquipmentItems.Add(new EquipmentItemDefinition().Init(definition));
        }
        game.HeroCurrentEquipment.ReloadEquipment(login["equipment"].Select(e => new EquipmentItemState().Init(
            ConvertJson.ToInt32(e["id"]), ConvertJson.ToInt32(e["level"]), ConvertJson.ToInt32(e["items"]), ConvertJson.ToBoolean(e["equipped"]), ConvertJson.ToInt32(e["slotId"]))).ToList());
        SetHeroPresets(login["heroPresets"]);
        foreach (KeyValuePair<string, JSONNode> preset in login["marchPresets"].NodesWithKeys)
        {
            game.MarchPresets[ConvertJson.ToInt32(preset.Key)] = preset.Value;
        }

        blockedUsers.Clear();
        foreach (JSONNode user in login["blockedUsers"])
        {
            blockedUsers[ConvertJson.ToInt32(user["id"])] = new BlockedUser(ConvertJson.ToString(user["allianceAcronym"]), ConvertJson.ToString(user["name"]), ConvertJson.ToInt32(user["id"]));
        }
        foreach (JSONNode bookmark in login["bookmarks"])
        {
            game.Bookmarks.Add(new Bookmark(bookmark));
        }
        fbGoldReceived = login["fbGoldReceived"].Select(gift => new FBGoldReceived(gift)).ToList();

        game.isDailyBonusAvailable = login["dailyReward"]["available"].AsBool;
        game.CurrentDayInARow = login["dailyReward"]["day"].AsInt;
        game.CurrentRewardToBeCollectedForDailyReward = login["dailyReward"]["rewardDay"].AsInt;
        game.CurrentDayInARowForDailyReward = login["dailyReward"]["daysInARow"].AsInt;
        game.DailyRewards = login["dailyRewards"].AsArray;
        shouldShowRateMyApp = login["showRateMyApp"].AsBool;
        uiScripts.uiSecretGift.Set(login["secretGift"]);
        game.StorePacks = login["storePacks"].AsArray;
        game.PromosDisplayMode = login["promosDisplayMode"].AsInt;
        RefreshStorePacks();
        // Once the task above has built the packs, the store is asked for their prices.
        ScheduleTask(() =>
        {
            game.GameStorePacks = game.InAppPurchaseStoreItems.Select(p => p.ProductId).ToList();
            IAPStoreManager.Instance.GetGameProducts();
        });

        SetQuests(login["quests"]);
        // An equipment upgrade runs only when the login brings its timer (ResetData keeps the flag).
        isEquipmentUpgradeInProgress = false;
        foreach (KeyValuePair<string, JSONNode> timer in login["timers"].NodesWithKeys)
        {
            SetTimer(timer.Key, timer.Value);
        }
        SetHelpRequests(login["helpRequests"].AsArray);

        if (InitUser != null)
        {
            InitUser(game.User);
        }
        if (UpdateUnreadMessages != null)
        {
            UpdateUnreadMessages(login["unreadMessages"].AsInt);
        }
        if (UpdateHeroSkillPoints != null)
        {
            UpdateHeroSkillPoints();
        }
        if (UpdatePlayerItemsViews != null)
        {
            UpdatePlayerItemsViews();
        }
    }

    // Handlers of the pushes the server sends while the game runs; a re-init replaces them.
    private void DefineGameEventDelegates()
    {
        m_RequestManager.On("onChatMessage", data =>
        {
            if (UpdateChatMessage != null)
            {
                UpdateChatMessage(new ChatMessage(data));
            }
        });
        m_RequestManager.On("onRefreshUnreadMessages", data =>
        {
            if (UpdateUnreadMessages != null)
            {
                UpdateUnreadMessages(data["unreadMessages"].AsInt);
            }
        });
        m_RequestManager.On("onRefreshResources", SetResources);
        m_RequestManager.On("onRefreshTroops", data =>
        {
            m_GameInstance.UserTroops = data["troops"];
            if (UpdateInjuredTroops != null)
            {
                UpdateInjuredTroops();
            }
        });
        m_RequestManager.On("onRefreshItems", data =>
        {
            foreach (KeyValuePair<string, JSONNode> item in data.NodesWithKeys)
            {
                m_GameInstance.Items.RefreshOwnedItem(item.Key, item.Value.AsInt);
            }
            if (UpdatePlayerItemsViews != null)
            {
                UpdatePlayerItemsViews();
            }
        });
        m_RequestManager.On("onRefreshAlliance", data =>
        {
            User user = m_GameInstance.User;
            // A new alliance has another chat channel, joined again when the chat shows it.
            m_GameInstance.IsAllianceChatJoined &= user.AllianceId == data["allianceId"].AsInt;
            user.AllianceId = data["allianceId"].AsInt;
            user.AllianceRank = data["allianceRank"].AsInt;
            user.AllianceAcronym = data["allianceAcronym"].Value;
            user.NeverBeenInAlliance = data["neverBeenInAlliance"].AsBool;
            if (UpdateAllianceInvites != null)
            {
                UpdateAllianceInvites(data["invites"]);
            }
        });
        m_RequestManager.On("onRefreshTimer", data => SetTimer(data["kind"].Value, data["timer"]));
        // The player's name and the lord's saved presets changed on the server.
        m_RequestManager.On("onRefreshUser", data =>
        {
            m_GameInstance.User.Name = data["name"].Value;
            SetTopMenuLabel("Player Name", m_GameInstance.User.Name);
        });
        m_RequestManager.On("onRefreshHeroPresets", data => SetHeroPresets(data["heroPresets"]));
        m_RequestManager.On("onFinishTimer", FinishTimer);
        m_RequestManager.On("onRefreshHelpRequests", data => SetHelpRequests(data["helpRequests"].AsArray));
        // The lord changed on the server (XP from a quest, an equipped preset): a higher level shows the level-up modal.
        m_RequestManager.On("onRefreshHero", data =>
        {
            m_GameInstance.HeroHandler.SetHero(new Hero(data));
            if (UpdateHeroSkillPoints != null)
            {
                UpdateHeroSkillPoints();
            }
        });
    }

    private void SetResources(JSONNode data)
    {
        m_GameInstance.GoldAmount = ConvertJson.ToUInt32(data["gold"]);
        SetTopMenuLabel("Gold", Utils.FormatNumber(m_GameInstance.GoldAmount));
        foreach (ResourceType type in Enum.GetValues(typeof(ResourceType)))
        {
            m_GameInstance.getResource(type).Amount = ConvertJson.To_UInt64(data["resources"][type.ToString().ToLower()]);
            SetTopMenuLabel(type.ToString(), Utils.FormatNumber(m_GameInstance.getResource(type).Amount));
        }
        if (UpdateGoldAmount != null)
        {
            UpdateGoldAmount(m_GameInstance.GoldAmount);
        }
        if (UpdateResources != null)
        {
            UpdateResources(data["resources"]);
        }
    }

    // The city's top menu shows the player's name, gold and resources on the labels named after them.
    private void SetTopMenuLabel(string label, string text)
    {
        uiComponents.cityViewTopMenu.transform.Find(label).GetComponent<UILabel>().text = text;
    }

    // Places a building on its city tile (the tile id indexes both buildingTiles and cityTiles).
    private void SetBuilding(Building building)
    {
        buildingTiles[building.TileId] = building;
        cityTiles[building.TileId].GetComponentsInChildren<UICityTile>(true)[0].SetBuilding(building);
        // The walls (building type 2, drawn on tile 1) show the texture of their level.
        if (building.Type == 2)
        {
            ((UITexture)walls).mainTexture = TextureHandler.GetWallsTexture(building.Level);
        }
    }

    // The lord's saved presets, [{type ("skills"|"equipment"), slot, name, preset}], at login and when one is saved.
    private void SetHeroPresets(JSONNode presets)
    {
        HeroPresets heroPresets = m_GameInstance.HeroPresets;
        heroPresets.AvailableEquipmentPresets.Clear();
        heroPresets.AvailableSkillsPresets.Clear();
        foreach (JSONNode preset in presets)
        {
            (preset["type"].Value == "equipment" ? heroPresets.AvailableEquipmentPresets : heroPresets.AvailableSkillsPresets).Add(new SkillsPresetDefinition(preset));
        }
    }

    private void SetQuests(JSONNode quests)
    {
        cityQuests = quests.Select(q => new CityQuest(q)).ToList();
        int completed = cityQuests.Count(q => q.GetQuestCategory() == CityQuest.Category.Completed);
        // A quest ready to collect is recommended first.
        recommendedQuest = cityQuests.OrderBy(q => q.GetQuestCategory() == CityQuest.Category.Completed ? 0 : 1).FirstOrDefault();
        if (recommendedQuest != null)
        {
            uiScripts.uiRecommendedQuest.SetQuest(recommendedQuest);
        }
        if (UpdateCompletedQuests != null)
        {
            UpdateCompletedQuests(completed);
        }
        if (UpdateAvailableQuests != null)
        {
            UpdateAvailableQuests(cityQuests.Count - completed);
        }
    }

    /// <summary>
    /// Puts a running task's timer (its kind as the server names it: train, heal, research,
    /// upgradeBuilding, upgradeEquipment, march_&lt;id&gt;, knight) on Game and in the queue; a null timer ends it.
    /// </summary>
    private void SetTimer(string kind, JSONNode timer)
    {
        Game game = m_GameInstance;
        bool running = timer != null;
        QueueTimer shown = null;
        switch (kind)
        {
            case "train":
                shown = game.TrainTimer = running ? new TrainTroopsTimer(timer) : null;
                isTrainingTroopsInProgress = running;
                // An open barracks shows the training and holds its timer (its train menu's speed-up reads it).
                if (uiScripts.uiBarracks.gameObject.activeInHierarchy)
                {
                    uiScripts.uiBarracks.CheckTrainingActive();
                }
                break;
            case "knight":
                // The hired knight ({knightId}) until its time is up.
                foreach (Knight knight in game.Knights.Values)
                {
                    knight.IsHired = running && knight.ID == ConvertJson.ToUInt32(timer["knightId"]);
                    if (knight.IsHired)
                    {
                        knight.ExpireTime = DateTime.UtcNow + game.TimeOffset + TimeSpan.FromSeconds(ConvertJson.ToInt32(timer["time_left"]));
                    }
                }
                if (UpdateKnight != null)
                {
                    UpdateKnight();
                }
                break;
            case "heal":
                shown = game.HealTimer = running ? new HealTroopsTimer(timer) : null;
                isHealingTroopsInProgress = running;
                break;
            case "research":
                shown = game.ResearchTimer = running ? new ResearchTimer(timer) : null;
                isResearchInProgress = running;
                uiScripts.uiQueue.SetResearchAvailable();
                SetResearchIndicatorForAvailableResearch();
                break;
            case "upgradeBuilding":
                shown = game.UpgradeTimer = running ? new UpgradeBuildingTimer(timer) : null;
                isBuildingInProgress = running;
                currentlyBuildingTileId = running ? ConvertJson.ToInt32(timer["tile"]) : -1;
                break;
            case "upgradeEquipment":
                // Its end comes as "onFinishEquipmentTimer".
                if (running)
                {
                    isEquipmentUpgradeInProgress = true;
                    SetUpgradeEquipmentTimer(new UpgradeHeroEquipmentTimer(timer));
                }
                break;
            default:
                // An ended march leaves Game's lists (and frees its march slot); a rally the player
                // leads ({"rally": Rally JSON}) is a StartRallyTimer.
                if (kind.StartsWith("march_"))
                {
                    int id = ConvertJson.ToInt32(kind.Substring(6));
                    game.MarchTimers.RemoveAll(x => x.Id == id);
                    game.StartRallyTimers.RemoveAll(x => x.ActiveRally.ID == id);
                    if (running && timer["type"].AsInt == (int)March.Type.RallyStart)
                    {
                        StartRallyTimer rally = new StartRallyTimer(timer, new Rally(timer["rally"]));
                        game.StartRallyTimers.Add(rally);
                        shown = rally;
                    }
                    else if (running)
                    {
                        MarchTimer march = new MarchTimer(timer);
                        game.MarchTimers.Add(march);
                        shown = march;
                    }
                }
                break;
        }
        uiScripts.uiQueue.DisplayTimer(shown);
        // The speed-up window follows the new timer of its task (a video ad or a help took time off).
        if (shown != null && UISpeedUpItems.timerPressed != null && UISpeedUpItems.timerPressed.GetStringType() == kind)
        {
            UISpeedUpItems.timerPressed = shown;
            if (uiWindows.speedUpItems.gameObject.activeInHierarchy)
            {
                uiWindows.speedUpItems.GetComponent<UISpeedUpItems>().RefreshView();
            }
        }
    }

    // A task ended: {"kind", "building" (the upgraded building, for upgradeBuilding)}.
    private void FinishTimer(JSONNode data)
    {
        SetTimer(data["kind"].Value, null);
        if (data["building"] != null)
        {
            SetBuilding(new Building(data["building"]));
        }
    }

    #endregion

    #region Reminders, rating and Google Play

    /// <summary>
    /// (Re)starts the reminder that asks the player to rate the game once the session has been up
    /// for a while; the previous reminder stops.
    /// </summary>
    public void BugUserForInput()
    {
        if (bugUserRefrenceCoroutine != null)
        {
            StopCoroutine(bugUserRefrenceCoroutine);
        }
        bugUserRefrenceCoroutine = StartCoroutine(IBugUserForInput());
    }

    private IEnumerator IBugUserForInput()
    {
        while (true)
        {
            yield return new WaitForSeconds(300f);
            if (isGameInit && shouldShowRateMyApp && !isOnboardingActive)
            {
                shouldShowRateMyApp = false;
                RateMyAppNativePopUp();
            }
        }
    }

    // "Later" asks again at the next reminder; rated or declined stops asking.
    private void OnRatePopUpClose(MobileNativeRateUs.Result result)
    {
        shouldShowRateMyApp = result == MobileNativeRateUs.Result.Later;
    }

    public bool isSocialAuthenticated
    {
        get { return Social.localUser.authenticated && !PlayerPrefs.HasKey("signOutGooglePlayConnect"); }
    }

    /// <summary>
    /// Signs in to Google Play (retried up to maxFailRetry times); a failure is shown only when
    /// asked, not for the silent sign-in at start.
    /// </summary>
    public void SocialAuthenticate(bool showFailure)
    {
        if (mAuthenticating)
        {
            return;
        }
        mAuthenticating = true;
        Social.localUser.Authenticate(success =>
        {
            mAuthenticating = false;
            if (success)
            {
                currentRetries = 0;
                PlayerPrefs.SetString("googlePlayConnected", "true");
                PlayerPrefs.DeleteKey("signOutGooglePlayConnect");
                PlayerPrefs.Save();
                CheckCompletedAchievments();
            }
            else if (++currentRetries < maxFailRetry)
            {
                SocialAuthenticate(showFailure);
            }
            else if (showFailure)
            {
                currentRetries = 0;
                UINotification.Instance.Show(ScriptLocalization.FailedConnectedGooglePlay, ScriptLocalization.GooglePlayFailToConnectfulInfo1, "error_icon");
            }
        });
    }

    public void SocialSignOut()
    {
        PlayerPrefs.SetString("signOutGooglePlayConnect", "true");
        PlayerPrefs.DeleteKey("googlePlayConnected");
        PlayerPrefs.Save();
    }

    // Each achievement is reported once per run.
    public void UnlockAchievement(string key)
    {
        if (!isSocialAuthenticated || mUnlockedAchievements.ContainsKey(key))
        {
            return;
        }
        mUnlockedAchievements[key] = true;
        Social.ReportProgress(key, 100.0, success => mUnlockedAchievements[key] = success);
    }

    // Nothing in the game reads the Facebook user's name, so nothing is asked for or kept.
    public void GetFBUserName()
    {
    }

    #endregion

    #region Windows

    public void ShowGeneralModal(string title, string subTitle, string message, bool hideOnClick = false)
    {
        uiModals.generalModal.SetValues(title, subTitle, message);
        UIModal.Instance.Show(uiModals.generalModal.gameObject, 0f, hideOnClick);
    }

    public void ComposeMessage(DestinationUser destinationUser, bool hidePrevious)
    {
        uiScripts.uiCompose.SetDestination(destinationUser);
        UIWindow.Show(uiWindows.mail, hidePrevious);
    }

    // A "#front:x:y" link in chat: the kingdom map, centred on that tile.
    public void GoToMapCoordinates(int x, int y, int front)
    {
        StartCoroutine(IGoToMapCoordinates(x, y, front));
    }

    private IEnumerator IGoToMapCoordinates(int x, int y, int front)
    {
        UIWindow.ShowClean();
        if (!uiComponents.kingdomView.activeSelf)
        {
            uiComponents.switchViewButton.GetComponent<UISwitchViewButton>().OpenKingdomView();
        }
        yield return new WaitForEndOfFrame();
        KingdomGridHandler.Instance.CenterGridPosition(x, y, front);
    }

    // The events button shows while there are events; an open events window is drawn again.
    public void UpdateEventsInterface()
    {
        NGUITools.SetActive(uiComponents.eventsButton, m_GameInstance.GameEvents.Count > 0);
        if (uiWindows.eventWindow.gameObject.activeSelf)
        {
            NGUITools.SetActive(uiWindows.eventWindow.gameObject, false);
            NGUITools.SetActive(uiWindows.eventWindow.gameObject, true);
        }
    }

    #endregion

    #region Marches

    // Hostile and rally marches the server took drop the peace shield (UISelectMarchTroops asks first).
    public void CheckForShield(March.Type type)
    {
        if (type == March.Type.Attack || type == March.Type.Reinforce || type == March.Type.RallyStart || type == March.Type.RallyJoin)
        {
            m_GameInstance.ActiveBoosts.RemoveAll(x => x.IsPeaceShield());
        }
    }

    public void StartRally(int rallyTime, Vector2 coordFinished, JSONClass troopsJson, bool lordInMarch)
    {
        JSONClass json = new JSONClass();
        json.Add("troops", troopsJson);
        json.Add("finishCoordinateX", coordFinished.x);
        json.Add("finishCoordinateY", coordFinished.y);
        json.Add("rallyTime", rallyTime);
        json.Add("rallyType", (int)RallyType.Offensive);
        if (lordInMarch)
        {
            json.Add("useHero", 1);
        }
        MetricsManagerHandler.Log_ActionKingdomView("Troop Selector", "March " + March.Type.RallyStart);
        StartCoroutine(IStartRally(json));
    }

    private IEnumerator IStartRally(JSONClass json)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.StartRally(json, response));
        if (response.Code != 200)
        {
            // A player leads one rally at a time.
            if (response.Message.ToString().Contains("ER_DUP_ENTRY"))
            {
                UINotification.Instance.Show(ScriptLocalization.OneRallyPerPlayerTitle, ScriptLocalization.OneRallyPerPlayerMessage, "error_icon");
            }
            else
            {
                UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
            }
        }
        else
        {
            CheckForShield(March.Type.RallyStart);
        }
        UnBlockUI();
    }

    #endregion

    #region Chat

    // Joins a chat channel ("kingdomChannel", "alliance_<id>" or a language) and hands out its history.
    public void JoinChannel(string channel)
    {
        StartCoroutine(IJoinChannel(channel));
    }

    private IEnumerator IJoinChannel(string channel)
    {
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.JoinChannel(channel, response));
        if (response.Code == 200)
        {
            List<ChatMessage> history = response.Message["history"].Select(m => new ChatMessage(m)).ToList();
            if (channel == "kingdomChannel")
            {
                m_GameInstance.IsKingdomChatJoined = true;
                m_GameInstance.KingdomChatHistory = history;
            }
            else if (channel.IndexOf("alliance") != -1)
            {
                m_GameInstance.IsAllianceChatJoined = true;
                m_GameInstance.AllianceChatHistory = history;
            }
            else
            {
                m_GameInstance.IsLanguageChatJoined = true;
                m_GameInstance.LanguageChatHistory = history;
            }
            if (UpdateChatHistory != null)
            {
                UpdateChatHistory(history);
            }
        }
        // The chat views block the UI before joining.
        UnBlockUI();
    }

    public IEnumerator ILeaveChannel(string channel)
    {
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.LeaveChannel(channel, response));
    }

    #endregion

    #region Alliance

    public void PlayerAllianceActions(string action, int allianceId)
    {
        StartCoroutine(IPlayerAllianceActions(action, allianceId));
    }

    // A leader's action on a player: "invite", or "accept"/"reject" an application.
    public void AllianceMemberActions(string action, int userId)
    {
        StartCoroutine(IAllianceMemberActions(action, userId));
    }

    private IEnumerator IAllianceMemberActions(string action, int userId)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.AllianceMemberManagement(action, userId, response));
        if (response.Code == 200)
        {
            if (action == "invite")
            {
                UINotification.Instance.Show(ScriptLocalization.AllianceInviteSuccessfulTitle, ScriptLocalization.AllianceInviteSuccessfulText, "advisor_circle");
            }
        }
        else if (response.Message.ToString().Contains("Player is already in an alliance"))
        {
            UINotification.Instance.Show(ScriptLocalization.AllianceInvitationAlreayInAllianceErrorTitle, ScriptLocalization.AllianceInvitationAlreayInAllianceErrorText, "advisor_circle");
        }
        else if (action == "invite")
        {
            UINotification.Instance.Show(ScriptLocalization.AllianceInviteGenericErrorTitle, ScriptLocalization.AllianceInviteGenericErrorText, "advisor_circle");
        }
        else
        {
            UINotification.Instance.Show(ScriptLocalization.AllianceAcceptApplicationGenericErrorTitle, ScriptLocalization.AllianceAcceptApplicationGenericErrorText, "advisor_circle");
        }
        UnBlockUI();
    }

    #endregion

    #region Timers and quests

    // Asks the alliance for help with a running task.
    public void RequestHelp(QueueTimer timer)
    {
        StartCoroutine(IRequestHelp(timer));
    }

    private IEnumerator IRequestHelp(QueueTimer timer)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.RequestHelp(timer.GetStringType(), response));
        if (response.Code == 200)
        {
            timer.Log();
            // The equipment upgrade's timer keeps its own count.
            if (timer is UpgradeHeroEquipmentTimer)
            {
                ((UpgradeHeroEquipmentTimer)timer).HelpsRequested = 1;
            }
            else
            {
                ((AllianceHelpTimer)timer).HelpsRequested = 1;
            }
        }
        else
        {
            UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
        }
        UnBlockUI();
    }

    // The free speed-up button: only a building's upgrade offers one (UIQueueTimer).
    public void UseFreeSpeedUp()
    {
        StartCoroutine(IUseFreeSpeedUp());
    }

    private IEnumerator IUseFreeSpeedUp()
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.UseFreeSpeedUp(QueueTimer.TimerTypeNames.upgradeBuilding.ToString(), response));
        if (response.Code == 200)
        {
            FinishTimer(response.Message);
        }
        else
        {
            UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
        }
        UnBlockUI();
    }

    // The quest leaves the list at once (the caller redraws the list right after); the reply brings the new list.
    public void CollectCityQuest(CityQuest quest, QuestDisplay questDisplay)
    {
        cityQuests.Remove(quest);
        StartCoroutine(ICollectCityQuest(quest));
    }

    private IEnumerator ICollectCityQuest(CityQuest quest)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.CollectCityQuest(quest.GetID(), response));
        if (response.Code == 200)
        {
            SetQuests(response.Message["quests"]);
        }
        else
        {
            cityQuests.Add(quest);
            UINotification.Instance.Show(ScriptLocalization.ActionNotCompleted, ScriptLocalization.PleaseTryAgainLater, "error_icon");
        }
        UnBlockUI();
    }

    #endregion

    #region Leaderboards

    public IEnumerator IGetLeaderboard(UILeaderboardButton.LeaderboardActionType action, UILeaderboardButton.LeaderboardRequestFor forWho)
    {
        if (action == UILeaderboardButton.LeaderboardActionType.Power && forWho == UILeaderboardButton.LeaderboardRequestFor.Players)
        {
            yield return StartCoroutine(IRequestPlayersLeaderboard());
            yield break;
        }
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.GetLeaderboard(action.ToString(), forWho.ToString(), response));
        List<AllianceMember> rows = response.Message["rows"].Select(row => new AllianceMember(row)).ToList();
        // The player's own row (the player's alliance on an alliance board) is highlighted.
        User user = m_GameInstance.User;
        rows.ForEach(row => row.IsHighlighted = forWho == UILeaderboardButton.LeaderboardRequestFor.Players ? row.UserId == user.Id : user.AllianceId != 0 && row.AllianceId == user.AllianceId);
        if (UpdateLeaderboardDetails != null)
        {
            UpdateLeaderboardDetails(rows);
        }
        UnBlockUI();
    }

    // The first row of every leaderboard.
    public IEnumerator IGetLeaderboardsLeaders()
    {
        Response response = new Response();
        yield return StartCoroutine(m_RequestManager.GetLeaderboardsLeaders(response));
        if (response.Code == 200)
        {
            if (UpdateLeaderboardsLeaders != null)
            {
                UpdateLeaderboardsLeaders(response.Message["leaders"]);
            }
        }
    }

    #endregion
}
