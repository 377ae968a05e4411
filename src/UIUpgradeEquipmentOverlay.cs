using I2.Loc;
using UnityEngine;

/// <summary>
/// Upgrade overlay of one equipment item: the bonuses now and at the next level, and the upgrade
/// button, enabled when enough items are owned and no other upgrade runs.
/// </summary>
public class UIUpgradeEquipmentOverlay : MonoBehaviour
{
	public UILabel titleLabel;
	public UIGrid detailsGrid;
	public UIDetailRow detailItemPrefab;
	public UIButton upgradeButton;

	private EquipmentItemState m_ItemState;

	public void ShowUpgradeOverlay(EquipmentItemState itemState)
	{
		m_ItemState = itemState;
		EquipmentItemDefinition itemDefinition = itemState.GetItemDefinition();
		bool isMaxLevel = itemState.CurrentLevel >= itemDefinition.MaxLevel;
		titleLabel.text = ScriptLocalization.Level + " " + itemState.CurrentLevel + (isMaxLevel ? string.Empty : " > " + (itemState.CurrentLevel + 1));
		UIHeroEquipmentListing.SetUpDetails(detailsGrid, detailItemPrefab.gameObject, itemDefinition.Levels[itemState.CurrentLevel - 1], isMaxLevel ? null : itemDefinition.Levels[itemState.CurrentLevel]);
		upgradeButton.isEnabled = !isMaxLevel && itemState.IsUpgradeAvailable && !GameManager.isEquipmentUpgradeInProgress;
		UIWindow.Show(GetComponent<UIPanel>(), false);
	}

	public void Upgrade()
	{
		GameManager.Instance.UpgradeEquipment(m_ItemState.EquipmentId);
		UIWindow.GoBack();
	}
}
