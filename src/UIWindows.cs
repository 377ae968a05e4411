/*
 * Serializable group of NGUI UIPanel references for the game's full-screen windows and overlays,
 * set in the Inspector. Examples are building details, quests, alliance, mail, items, store,
 * research trees, chat, rally, wonder views, hero skills and bookmarks.
 */
using UnityEngine;
using System;

[Serializable]
public class UIWindows
{
	#region UI Windows

	// City quests page etc. 
	public UIPanel windowHolder;
	/// <summary>
	/// Each field is a UIPanel, so callers reach its panel settings directly; the GameObject is
	/// available through the component.
	/// </summary>
	public UIPanel buildingRequirements;

	public UIPanel buildingDetails;

	// City stuff

	public UIPanel kingdomView;

	// Main map
	public UIPanel cityView;
	public UIPanel cityScrollView;

	public UIPanel constructBuildingList;

	public UIPanel recommendedQuests;

	// Events window for empire quests
	public UIPanel empireQuests;

	// Quest for camelot pages
	public UIPanel cityQuests;
	public UIPanel dailyQuests;
	public UIPanel allianceQuests;
	public UIPanel vipQuests;
	public UIPanel questDetails;

	// Alliance
	public UIPanel joinAlliance;
	public UIPanel allianceProfile;

    // View all the alliance
	public UIPanel allianceMembersViews;

	public UIPanel mail;
	public UIPanel userProfile;

	public UIPanel inbox; // Packaging mail in one UI Windows
	public UIPanel reports;

	public UIPanel marchMenu;
	public UIPanel marchTroopSelector;

	public UIPanel items;
	public UIPanel speedUpItems;
	public UIPanel resourcesItems;
	public UIPanel resourcesItemsQuantity;

	public UIPanel maintenance;

	public UIPanel store;

	/// <summary>
	/// The panel that holds the research trees, which the research requests in GameManager work
	/// alongside.
	/// </summary>
	public UIPanel researchTrees;
	public UIPanel chat;

	public UIPanel moreWindows;

	/// <summary>
	/// The panel for help requests, separate from the help request view script in UIScripts.
	/// </summary>
	public UIPanel helpRequests;

    public UIPanel allianceRankPrivileges;

	public UIPanel incomingMarchDetails;

	public UIPanel userMenuOverlay;

    // Resources send
    public UIPanel sendResources;

    public UIPanel collectGold;

    public UIPanel specialPackDisplay;

    public UIPanel messageOverlay;

	// Alliance 
	public UIPanel joinAllianceTab;

	public UIPanel eventPrizes;

	public UIPanel signInOverlay;

	public UIPanel showItems;

	public UIPanel rally;

	public UIPanel inviteFriendsOverlay;

    public UIPanel dailyRewardsModal;

	public UIPanel eventWindow;

	public UIPanel promoDisplay;

	// Wonder Outpost View
	public UIPanel uiWonderView;
	public UIPanel uiWonderAssignTitlesView;
	public UIPanel uiWonderReinforcementsView;

	public UIPanel faqOverlay;

    public UIPanel boostsWindow;

    public UIPanel uiHeroSkillTree;
    public UIPanel uiHeroPresetsWindow;

    public UIPanel uiBookmarksWindow;

    public UIPanel allianceManagementWindows;

    #endregion
}
