/*
 * Handles the player's alliance requests, hero equipment, research and the power leaderboard, both
 * through server-pushed events and through requests that the client starts. Each request follows
 * one pattern: a public method starts a coroutine, which calls BlockUI, yields a RequestManager
 * coroutine that fills a Response, branches on Code 200, and then calls UnBlockUI. The event
 * handlers registered through m_RequestManager.On write into Game.Instance state. The equipment
 * timer handlers pass their window and notification work to ScheduleTask instead of doing it
 * directly. An equipment upgrade runs as a cycle: a successful UpgradeEquipment sets
 * isEquipmentUpgradeInProgress and the timer, onRefreshEquipmentTimer acts only while that flag is
 * set, and onFinishEquipmentTimer clears the flag, upgrades the item and drops the timer.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using I2.Loc;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// These static flags are shared by every GameManager instance and by every partial file of the
	/// class; this file writes isEquipmentUpgradeInProgress and reads isResearchInProgress.
	/// </summary>
	public static bool isShuttingDown = false;

	public static bool isInitialising = false;
	public static bool isGameInit = false;
	public static bool isConnectionClosed = false;
	public static bool isBuildingInProgress = false;
	public static bool isResearchInProgress = false;
	public static bool isDailyQuestInProgress = false;
	public static bool isAllianceQuestInProgress = false;
	public static bool isVipQuestInProgress = false;
	public static bool isMailOpen = false;

	public static Queue<Action> taskQueue = new Queue<Action>();

	/// <summary>
	/// Starts at -1, which is outside the 0-based tile indices that the cityTiles loop below uses.
	/// </summary>
	public static int activeTileId = -1;
	public static bool isCityViewActive = true;
	public static bool inCityView = true;

	public static bool shouldShowRateMyApp = false;
	public static bool shouldShowFacebookLike = false;

	public static bool isOnboardingActive = false;
	public static bool isOnboardingTrainAvailable = false;
	public static bool isOnboardingResearchAvailable = false;
	public static bool isOnboardingBuildAvailable = false;

	public static bool isTrainingTroopsInProgress = false;
	public static bool isHealingTroopsInProgress = false;

    public static int currentlyBuildingTileId = -1;

	/// <summary>
	/// The explicit values fix the number behind each member, so reordering the members does not
	/// change their stored or sent values.
	/// </summary>
	public enum QueueAction
	{
		None = 0,
		OpenTilePopup = 1
	}

	private enum RallyType
	{
        None = 0,
        Offensive = 1,
        Defensive = 2
    }

	private static void OnBuyProductSuccess(bool success)
	{

	}

    /// <summary>
    /// Set to true after a successful upgrade request and back to false by onFinishEquipmentTimer;
    /// while it is false, timer refresh events are ignored.
    /// </summary>
    public static bool isEquipmentUpgradeInProgress = false;

    #region Alliance

    /// <summary>
    /// Sends an alliance action such as "apply", "accept" or "reject", then picks the notification
    /// to show from the action and the response.
    /// </summary>
    private IEnumerator IPlayerAllianceActions(string action, int allianceId)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.AlliancePlayerManagement(action, allianceId, response));
        if (response.Code == 200)
        {
            switch (action)
            {
                case "apply":
                    {
                        UINotification.Instance.Show(ScriptLocalization.AllianceApplicationSuccessfulTitle, ScriptLocalization.AllianceApplicationSuccessfulText, "advisor_circle");
                    }
                    break;
            }
            // Every successful action goes back one window, but only "apply" also shows a success
            // notification.
            UIWindow.GoBack();
        }
        else
        {
            // On failure, only "apply", "accept" and "reject" get a notification; any other action
            // string fails silently.
            switch (action)
            {
                case "apply":
                    {
                        // Errors are told apart by substring matches on the server's message text,
                        // so any change in that wording sends the case to the generic error.
                        if (response.Message.ToString().Contains("cannot apply due to alliance applications list full"))
                        {
                            UINotification.Instance.Show(ScriptLocalization.AllianceApplicationListFullErrorTitle, ScriptLocalization.AllianceApplicationListFullErrorText, "advisor_circle");
                        }
                        else if (response.Message.ToString().Contains("Player is already in an alliance"))
                        {
                            UINotification.Instance.Show(ScriptLocalization.AllianceInvitationAlreayInAllianceErrorTitle, ScriptLocalization.AllianceInvitationAlreayInAllianceErrorText, "advisor_circle");
                        }
                        else
                        {
                            UINotification.Instance.Show(ScriptLocalization.AllianceApplicationGenericErrorTitle, ScriptLocalization.AllianceApplicationGenericErrorText, "advisor_circle");
                        }
                    }break;
                // "reject" and "accept" share the same error handling.
                case "reject":
                case "accept":
                    {
                        if (response.Message.ToString().Contains("Player is already in an alliance"))
                        {
                            UINotification.Instance.Show(ScriptLocalization.AllianceInvitationAlreayInAllianceErrorTitle, ScriptLocalization.AllianceInvitationAlreayInAllianceErrorText, "advisor_circle");
                        }
                        else
                        {
                            UINotification.Instance.Show(ScriptLocalization.AllianceInvitationGenericErrorTitle, ScriptLocalization.AllianceInvitationGenericErrorText, "advisor_circle");
                        }
                    }break;
            }
        }
        // Runs on both the success and the failure path, releasing the BlockUI from the start of
        // the method.
        UnBlockUI();
    }

    #endregion

    #region Heroes and Inventory

    #region Heroes

    #region equipment

    /// <summary>
    /// Registers three handlers by event name: the owned count of an item, progress of the running
    /// upgrade timer, and completion of the upgrade.
    /// </summary>
    public void DefineGameEventDelegatesHeroEquipment()
    {
        // Update equipment
        m_RequestManager.On("onRefreshEquipment", (content) =>
        {
            int equipmentId = ConvertJson.ToInt32(content.GetValue("id"));
            int eqLevel = ConvertJson.ToInt32(content.GetValue("level"));
            int itemCount = ConvertJson.ToInt32(content.GetValue("items"));
            bool eqEquiped = ConvertJson.ToBoolean(content.GetValue("equipped"));
            int slotId = ConvertJson.ToInt32(content.GetValue("slotId"));

            // Matches by EquipmentId; FirstOrDefault yields null when the hero does not hold this
            // item yet.
            EquipmentItemState equipmentItem = Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.FirstOrDefault(x => x.EquipmentId == equipmentId);

            // A zero count for an item not yet known returns early, so no item is created from a
            // zero-count refresh; a known item takes the zero count.
            if (itemCount == 0 && equipmentItem == null)
            {
                return;
            }

            // A new item starts at level 1, unequipped, in the slotId the message gives.
            if (equipmentItem == null)
            {
                equipmentItem = new EquipmentItemState().Init(equipmentId, 1, itemCount,
                    false, slotId);

                Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Add(equipmentItem);
            }

            // New and known items both receive the count from the message.
            equipmentItem.UpdateOwnedItems(itemCount);
        });

        // Update equipment timer
        m_RequestManager.On("onRefreshEquipmentTimer", (data) =>
        {
            if (isEquipmentUpgradeInProgress)
            {
                object tempObject;
                // If a field is missing, the time values default to 1, so a message without
                // "time_left" cannot reach the TimeLeft <= 0 branch and close windows.
                int timeLeft = 1;
                int realTime = 1;
                int helpsRequested = 0;
                int helpsReceived = 0;

                // Time left
                if (data.TryGetValue("time_left", out tempObject))
                {
                    timeLeft = ConvertJson.ToInt32(tempObject);
                }

                // Real time left
                if (data.TryGetValue("real_time", out tempObject))
                {
                    realTime = ConvertJson.ToInt32(tempObject);
                }

                // Helps requested
                if (data.TryGetValue("helps_requested", out tempObject))
                {
                    helpsRequested = ConvertJson.ToInt32(tempObject);
                }

                // Helps received
                if (data.TryGetValue("helps_received", out tempObject))
                {
                    helpsReceived = ConvertJson.ToInt32(tempObject);
                }

                // Check if there is another user helping
                JSONArray userHelpRequests = Game.Instance.UserHelpRequests;
                bool helpRequestForCurrentUserFound = false;
                // Looks for the current user's "upgradeEquipment" entry and overwrites its help
                // counts as strings; the loop stops at the first entry that matches.
                foreach (JSONNode userHelpRequest in userHelpRequests)
                {
                    if (userHelpRequest.TryGetValue("userId", out tempObject))
                    {
                        int userId = ConvertJson.ToInt32(tempObject);

                        if (userId == Game.Instance.User.Id)
                        {
                            if (userHelpRequest.TryGetValue("type", out tempObject))
                            {
                                string type = ConvertJson.ToString(tempObject);
                                if (type == "upgradeEquipment")
                                {
                                    userHelpRequest["helps_requested"] = helpsRequested.ToString();
                                    userHelpRequest["helps_received"] = helpsReceived.ToString();
                                    helpRequestForCurrentUserFound = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (!helpRequestForCurrentUserFound)
                {
                    // An entry is added only when some help exists. With 0 help requested and 0
                    // received, nothing is added and the view is not refreshed.
                    if (helpsRequested != 0 || helpsReceived != 0)
                    {
                        helpRequestForCurrentUserFound = true;
                        JSONClass helpRequest = new JSONClass();

                        helpRequest["helps_requested"] = helpsRequested.ToString();
                        helpRequest["helps_received"] = helpsReceived.ToString();
                        helpRequest["playerName"] = m_GameInstance.User.Name;
                        helpRequest["type"] = "upgradeEquipment";
                        helpRequest["userId"] = Game.Instance.User.Id.ToString();
                        // Reads the level from UpgradeEquipmentTimer, which StartUpgradeEquipment
                        // sets when the upgrade response carries "upgradeEquipmentTimer".
                        helpRequest["level"] = m_GameInstance.UpgradeEquipmentTimer.Level.ToString();

                        userHelpRequests.Add(helpRequest);
                    }
                }

                if (helpRequestForCurrentUserFound)
                {
                    // The list assignment and the view refresh run later as a scheduled task; the
                    // null check allows the case where nothing subscribes to
                    // UpdateHelpRequestsView.
                    ScheduleTask(new Task(() =>
                    {
                        Game.Instance.UserHelpRequests = userHelpRequests;
                        if (UpdateHelpRequestsView != null)
                        {
                            UpdateHelpRequestsView();
                        }
                    }));
                }

                // The timer values are written at once, unlike the scheduled help update above.
                Game.Instance.UpgradeEquipmentTimer.TimeLeft = timeLeft;
                Game.Instance.UpgradeEquipmentTimer.RealTime = realTime;

                if (Game.Instance.UpgradeEquipmentTimer.TimeLeft <= 0)
                {
                    ScheduleTask(new Task(() => { UIWindow.ShowClean(); }));
                }
            }
        });

        // Finish equipment timer
        m_RequestManager.On("onFinishEquipmentTimer", (data) =>
        {
            // Clearing the flag at once makes any later timer refresh be ignored, even before the
            // scheduled task runs.
            isEquipmentUpgradeInProgress = false;

            ScheduleTask(new Task(() =>
            {
                UnBlockUI();
                // First throws an InvalidOperationException if the timer's EquipmentId has no
                // definition.
                EquipmentItemDefinition itemDefinition = m_GameInstance.AvailableEquipmentItems.First(x =>
                    x.EquipmentId == m_GameInstance.UpgradeEquipmentTimer.EquipmentId);
                // Reverse lookup for the group key whose value equals the item's group. With no
                // match, FirstOrDefault gives a default pair whose Key is 0. ItemType X in group 2
                // gives the key "Equipment_X2".
                int itemGroup = HeroEquipmentState.EquipmentGroups.FirstOrDefault(x =>
                    x.Value == itemDefinition.ItemGroup).Key;
                string itemName = ScriptLocalization.Get("Equipment_" + itemDefinition.ItemType + itemGroup);
                // Fills the {ITEM_NAME} and {LEVEL} placeholders of the localised text.
                UINotification.Instance.Show(ScriptLocalization.EquipmentUpgradedNotificationTitle,
                    ScriptLocalization.EquipmentUpgradedNotificationDescription
                    .Replace("{ITEM_NAME}", itemName)
                    .Replace("{LEVEL}", m_GameInstance.UpgradeEquipmentTimer.Level.ToString()),
                    "construction_icon");
                // Throws if the hero holds no item with the timer's EquipmentId.
                Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.
                    First(x => x.EquipmentId == m_GameInstance.UpgradeEquipmentTimer.EquipmentId).Upgrade();
                // The timer is cleared last because the lines above still read its EquipmentId and
                // Level.
                Game.Instance.UpgradeEquipmentTimer = null;
            }));
        });
    }

    #region Equipment actions

    /// <summary>
    /// Each entry gives an "id" and an "amount". Ids with no definition are skipped; each known id
    /// is added to the received list and its state is updated. The modal then opens even when the
    /// array ends up empty.
    /// </summary>
    public void EquipmentChestOpened(JSONArray data)
    {
        Debug.LogError("Equipment chest opened :" + ConvertJson.ToString(data.Value));

        List<KeyValuePair<EquipmentItemDefinition, int>> equipmentReceived = new List<KeyValuePair<EquipmentItemDefinition, int>>();

        data.ForEach((details) =>
        {
            int amount = ConvertJson.ToInt32(details.GetValue("amount"));
            EquipmentItemDefinition equipmentItem = Game.Instance.AvailableEquipmentItems.FirstOrDefault(x =>
                x.EquipmentId == ConvertJson.ToInt32(details.GetValue("id")));

            if (equipmentItem != null)
            {
                equipmentReceived.Add(new KeyValuePair<EquipmentItemDefinition, int>(equipmentItem, amount));
                Game.Instance.HeroCurrentEquipment.UpdateEquipmentState(equipmentItem, amount, 1);
            }
        });

        Instance.uiModals.equipmentItemsReceivedModal.ShowItems(equipmentReceived.ToArray());
    }

    /// <summary>
    /// equipmentType is matched against EquipmentId, both on the server call and in the local
    /// lookup.
    /// </summary>
    public void UpgradeEquipment(int equipmentType)
    {
        StartCoroutine(StartUpgradeEquipment(equipmentType));
    }

    private IEnumerator StartUpgradeEquipment(int equipmentType)
    {
        Response response = new Response();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.UpgradeEquipment(response, equipmentType));
        if (response.Code == 200)
        {
            // The flag is set before the timer is installed, so timer refresh events are handled
            // from this point.
            isEquipmentUpgradeInProgress = true;
            // The server took the upgrade's items.
            Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.First(x => x.EquipmentId == equipmentType).SendUpgradeStart();
            object tempObject;
            // Only a response that carries "upgradeEquipmentTimer" installs the timer and shows it
            // in the queue.
            if (response.Message.TryGetValue("upgradeEquipmentTimer", out tempObject))
            {
                SetUpgradeEquipmentTimer(new UpgradeHeroEquipmentTimer((SimpleJson.JSONNode)tempObject));
            }
        }
        UnBlockUI();
    }

    public void EquipEquipment(int equipmentType, int slotId)
    {
        StartCoroutine(StartEquipEquipment(equipmentType, slotId));
    }

    /// <summary>
    /// Only wraps the request with BlockUI and UnBlockUI; this method changes no local equipment
    /// state.
    /// </summary>
    private IEnumerator StartEquipEquipment(int equipmentType, int slotId)
    {
        Response response = new Response();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.EquipEquipment(response, equipmentType, slotId));
        if (response.Code == 200)
        {
        }
        UnBlockUI();
    }

    public void UnequipEquipment(int equipmentType, int slotId)
    {
        StartCoroutine(StartUnequipEquipment(equipmentType, slotId));
    }

    private IEnumerator StartUnequipEquipment(int equipmentType, int slotId)
    {
        Response response = new Response();
        BlockUI();
        yield return StartCoroutine(m_RequestManager.UnequipEquipment(response, equipmentType, slotId));
        if (response.Code == 200)
        {
        }
        UnBlockUI();
    }

    /// <summary>
    /// Stores the timer first, so the queue display reads the instance that the timer handlers will
    /// later update.
    /// </summary>
    private void SetUpgradeEquipmentTimer(UpgradeHeroEquipmentTimer upgradeTimer)
    {
        m_GameInstance.UpgradeEquipmentTimer = upgradeTimer;
        this.uiScripts.uiQueue.DisplayTimer(m_GameInstance.UpgradeEquipmentTimer);
    }
    #endregion

    #endregion

    #endregion

    #region Research

    /// <summary>
    /// Each research type's key is its enum value as a decimal string, so type 3 is looked up as
    /// "3". Types missing from the message keep their level.
    /// </summary>
    public void DefineGameEventDelegatesResearch()
    {
        // Update researches
        m_RequestManager.On("onRefreshResearches", (research) =>
        {
            foreach (int researchType in Enum.GetValues(typeof(ResearchTypes.Type)))
            {
                object tempObject;
                if (research.TryGetValue(researchType + string.Empty, out tempObject))
                {
                    // The cast to byte wraps in an unchecked context, so a level of 256 would be
                    // stored as 0; Researches must hold an entry for every enum value.
                    m_GameInstance.Researches[researchType].CurrentLevel = (byte)ConvertJson.ToInt32(tempObject);
                }
            }
        });
    }

    public void StartResearch(int researchType, int level)
    {
        StartCoroutine(IStartResearch(researchType, level));
        // The metric is logged right after the coroutine starts, before the server answers, so it
        // is recorded whether or not the research is accepted.
        MetricsManagerHandler.Log_ActionCityView(new string[] { "Research", "Start Research", ResearchTypes.stringId[researchType], level.ToString() });
    }

    private IEnumerator IStartResearch(int researchType, int level)
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.Research(researchType, level, response));
        if (response.Code == 200)
        {
        }
        UnBlockUI();
    }

    public void StartInstantResearch(int researchType, int level, int goldCost)
    {
        StartCoroutine(IStartInstantResearch(researchType, level, goldCost));
        MetricsManagerHandler.Log_ActionCityView(new string[] { "Research", "Instant Research", ResearchTypes.stringId[researchType], level.ToString() });
    }

    /// <summary>
    /// Computes the base research time for this level, applies the player's research bonuses, and
    /// sends that real time with the gold cost.
    /// </summary>
    private IEnumerator IStartInstantResearch(int researchType, int level, int goldCost)
    {
        BlockUI();
        int originalTime = m_GameInstance.Requirements.ResearchRequirements.getTimeNeeded(researchType, level);
        int realTime = m_GameInstance.Bonuses.GetResearchRealTime(originalTime);
        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.InstantResearh(researchType, level, realTime, goldCost, response));
        if (response.Code == 200)
        {
            // On success, all windows are closed, a completion notification is shown and the queue
            // is told that research is free again.
            UIWindow.ShowClean();

            UINotification.Instance.Show(ScriptLocalization.ResearchCompleted, ResearchTypes.names[researchType] + " " + ScriptLocalization.Level + " " + level, "research_icon");
            this.uiScripts.uiQueue.SetResearchAvailable();
        }
        UnBlockUI();
    }

    /// <summary>
    /// Finds the first tile holding a building of type 11, sets its indicator sprite, shows it only
    /// while no research is running, and stops there. If no tile matches, nothing changes.
    /// </summary>
    private void SetResearchIndicatorForAvailableResearch()
    {
        Building building = null;
        for (int tileIndex = 0; tileIndex < cityTiles.Length; tileIndex++)
        {
            building = Game.Instance.GetBuilding(tileIndex);
            if (building != null && building.Type == 11)
            {
                // Requires a child named "Indicator Sprite" with a UISprite on that tile.
                UISprite indicator = cityTiles[tileIndex].transform.Find("Indicator Sprite").GetComponent<UISprite>();
                indicator.spriteName = "research_available_notification";
                NGUITools.SetActive(indicator.gameObject, !isResearchInProgress);
                break;
            }
        }
    }

    #endregion

    #endregion

    #region Leaderboard

    /// <summary>
    /// Builds an AllianceMember for each row of the power ranking and hands the list to
    /// UpdateLeaderboardDetails. Missing fields keep their defaults, and a response without "rows"
    /// yields an empty list.
    /// </summary>
    private IEnumerator IRequestPlayersLeaderboard()
    {
        BlockUI();
        Response response = new Response();
        yield return StartCoroutine(RequestManager.Instance.RequestPlayersByPower(response));
        List<AllianceMember> list = new List<AllianceMember>();
        object allianceMembersData;
        if (response.Message.TryGetValue("rows", out allianceMembersData))
        {
            SimpleJson.JSONArray rows = (SimpleJson.JSONArray)allianceMembersData;
            rows.ForEach((JSONNode member) =>
            {
                string name = string.Empty;
                int power = 0;
                int playerID = 0;
                int avatarID = 0;
                uint rank = 0;
                int allianceId = 0;
                string allianceAcronym = string.Empty;
                string allianceStatus = string.Empty;

                object playerDetails;

                // Username
                if (member.TryGetValue("name", out playerDetails))
                {
                    name = ConvertJson.ToString(playerDetails);
                }

                // Power
                if (member.TryGetValue("power", out playerDetails))
                {
                    power = ConvertJson.ToInt32(playerDetails);
                }

                // Alliance acronym
                if (member.TryGetValue("allianceAcronym", out playerDetails))
                {
                    allianceAcronym = ConvertJson.ToString(playerDetails);
                }

                // Alliance status
                if (member.TryGetValue("allianceStatus", out playerDetails))
                {
                    allianceStatus = ConvertJson.ToString(playerDetails);
                }

                // Alliance ID
                if (member.TryGetValue("allianceId", out playerDetails))
                {
                    allianceId = ConvertJson.ToInt32(playerDetails);
                }

                if (member.TryGetValue("id", out playerDetails))
                {
                    playerID = ConvertJson.ToInt32(playerDetails);
                }

                // Avatar ID
                if (member.TryGetValue("avatarId", out playerDetails))
                {
                    avatarID = ConvertJson.ToInt32(playerDetails);
                }

                // Rank
                if (member.TryGetValue("rank", out playerDetails))
                {
                    rank = ConvertJson.ToUInt32(playerDetails);
                }

                // The alliance acronym goes in angle brackets before the name: acronym "ABC" and
                // name "Player1" give "<ABC>Player1". An empty acronym leaves the name alone.
                AllianceMember currPlayerDetails = new AllianceMember(power, ((!string.IsNullOrEmpty(allianceAcronym)) ? "<" + allianceAcronym + ">" : string.Empty) + name, avatarID, playerID, rank, allianceStatus, allianceId);

                // The current player is matched by the raw name before the prefix is added, not by
                // id.
                if (name.Equals(Game.Instance.User.Name))
                {
                    currPlayerDetails.IsHighlighted = true;
                }

                list.Add(currPlayerDetails);
            });
        }

        // Called even with an empty list, and skipped only when nothing subscribes.
        if (UpdateLeaderboardDetails != null)
        {
            UpdateLeaderboardDetails(list);
        }
        UnBlockUI();
    }

    #endregion
}
