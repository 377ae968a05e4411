/*
 * Serializable group of references to modal and popup UI: tile detail panels, general and
 * confirmation modals, alliance, scout, hero and store modals, and sub-modals. Unity serializes
 * these public fields, so each one is assigned in the Inspector.
 */
using UnityEngine;
using System;

[Serializable]
public class UIModals
{

	#region Pop Up modal

	// Tile touched popups
	// others	
	// POI popups
	public UISprite modalOverlay;
	public UIPanel kingdomTileDetails;
	public UIPanel terrainTileDetails;
	public UIPanel monsterTileDetails;
	public UIPanel wonderForestTileDetails;
	public UIPanel wonderBuildingTileDetails;
	public UIPanel resourceGatherTileDetails;
	public UIPanel marchDetails;

	public UIPanel joinAlliancePromo;

	public UIGeneralModal generalModal;
	public UIGeneralModalWithConfirmation generalModalWithConfirmation;
    public UISecretGiftModal secretGiftModal;
	public UIScoutModal scoutModal;
	public UIManageAllianceMemberModal manageAllianceMemberModal;
    public UIFacebookModal facebookModal;
    public UIAllianceChangeUserRankModal changeAllianceUserRankModal;
	public UIHeroLevelUpModal heroLevelUpModal;
	public UIGooglePlayModal GooglePlayModal;

    /// <summary>
    /// Holds a GameObject rather than a modal component, so callers toggle the object itself.
    /// </summary>
    public GameObject noInternetConnectionModal;

	#region SubModals
	public UITroopStatsModal troopStats;
	public UIReinforceStatusModal reinforceStatusModal;
	public UILandmarkTileModal landmarkTileModal;
	#endregion

	#endregion

	public UIPanel activateVIPModal;
	public UIMonthlyChestDetails subscriptionPackModal;
	/// <summary>
	/// GameManager.EquipmentChestOpened reaches this through Instance.uiModals to show the items a
	/// chest gave.
	/// </summary>
	public EquipmentItemsReceivedModal equipmentItemsReceivedModal;

    public UIModalChangePresetName modalChangePresetName;

    public UIBookmarksModal bookmarksModal;
}
