/*
 * Serializable group of references to the behaviour scripts behind the UI: city queue, buildings,
 * quests, troops, mail, chat, alliance, store, rally, hero equipment and more. GameManager reaches
 * them through its uiScripts field. For example, the equipment upgrade timer and instant research
 * both report to uiQueue.DisplayTimer and uiQueue.SetResearchAvailable. The fields are public so
 * that Unity serializes them and they can be set in the Inspector.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class UIScripts
{
	
    #region Independent of NGUI "Root" create, instances
    // City View
    public UIQueue uiQueue;
    public UIBuildingDetails uiBuildingDetails;
    public UIBuildingRequirements uiBuildingRequirements;
    public UIConstructBuilding uiConstructBuilding;
    public UICityView uiCityView;

    // Event
    public UIEmpireQuests uiEmpireQuests;
    public UIGameEventWindow uiGameEvent;

	// 		rec Quest
	public UIRecommendedQuests uiRecommendedQuests;
	public UIQuestDetails uiQuestDetails;

	// Train Page
	public UITrainTroopsMenu uiTrainTroopsMenu;
	public UIHealTroopsTypeMenu uiHealTroopsTypeMenu;
	public UIHospital uiHospital;

	// Recommended
	public QuestDisplay uiRecommendedQuest;

	// Mail
	public UICompose uiCompose;
	public UIMail uiMail;

	// Items, Showing all user items
	public UIItems uiItems;

    // Secret gift
    public UISecretGift uiSecretGift;

	#region Chat
	public UIChat uiChat;
    public UIChatPreview uiChatPreview;
	#endregion

	// Alliance members List
	public UIMembersView uiMembersView;

	/// <summary>
	/// The general onboarding script; the train and research onboarding scripts further down are
	/// separate fields of the same type.
	/// </summary>
	public UIOnboarding uiOnboarding;
	public UIBarracksWindow uiBarracks;
	public UIKingdomViewTopMenu uiKingdomViewTopMenu;

    public UISelectUserAvatar uiSelectUserAvatar;

	public UICenterOnChild uiCenterChildCityView;
	public UIQuestHelper uiQuestHelper;

	public UIMoreWindows uiMoreWindows;
	public UIMoreMenu uiMoreMenu;
	public UIUserMenu uiUserMenu;
	public UISendResources uiSendResources;
	public UIInbox uiInbox;

	public UIGoldMineWindow uiGoldMineWindow;
	public UICollectGold uiCollectGold;
    public UICollectGoldButton uiCollectGoldButton;

	public UIStore store;

	public UIBoostsButton boostsButton;

	public UIOptions uiOptions;

	public UIConversation uiConversation;

	/// <summary>
	/// A pinch-zoom component for the city view; it is listed among the UI scripts but is not an
	/// NGUI widget.
	/// </summary>
	public TBPinchZoom cityViewPinchZoom;

    public UIGameEventLeaderboardPrizes uiGameEventLeaderboardPrizes;
    public MapHomeIndicator uiMapHomeIndicator;

	public UIShowItems uiShowItems;

    public UIBuildingInformationOverlay buildingInformationOverlay;

	public UISelectMarchTroops uiSelectMarchTroops;
	public UIHallOfWarWindow uiHallOfWarWindow;
	public UIRally uiRally;

	public UIRallyMembersInformationOverlay rallyMembersInformationOverlay;

	public UITileBonusDisplay uiTileBonus;

    public UIFacebookInviteFriends uiFacebookInviteFriends;
    public UIDailyRewardsModal uiDailyRewardsModal;

    public UIAllianceGifts uiAllianceGifts;
    public UIAllianceGiftsNotify uiAllianceGiftsNotify;

	public UIVipScreenIndicator uiVipIndicator;

    public UIHelpRequestsView uiHelpRequestView;

	/// <summary>
	/// These two are assigned separately from uiOnboarding, so each onboarding step can point to
	/// its own object.
	/// </summary>
	public UIOnboarding uiOnboardingTrain;
	public UIOnboarding uiOnboardingResearch;
	
	/// <summary>
	/// The hero equipment window and the upgrade overlay belong with the equipment flow in
	/// GameManager.
	/// </summary>
	public UIHeroEquipmentWindow uiHeroEquipmentWindow;
    public UIUpgradeEquipmentOverlay uiUpgradeEquipmentOverlay;

    public UIResourcesItemsAmount uiResourcesAmount;
    public UIBuyUseItemOverlay uiBuyUserItemOverlay;

    public UISubscriptionIndicator uiSubscriptionIndicator;

    public UIHeroItems uiHeroItems;
    public UIHeroPresetItem uiHeroPresetItem;
    public UIConnectivityMenuButton uiConnectivityButton;

    public UIPromoDisplay uiPromoDisplay;
    
    public UIResourcesItemsAmountSpecific uiResourcesItemsAmountSpecific;
    public UIBlackMarket uiBlackMarket;
    public UIBlackMarketBuilding uiBlackMarketBuilding;

    public UIManageAllianceInvitesWindow uiAllianceInvites;

    /// <summary>
    /// Header only adds a label in the Inspector; PushManger holds a GameObject rather than a
    /// script component.
    /// </summary>
    [Header("Batch")]
    public GameObject PushManger;

    #endregion
}
