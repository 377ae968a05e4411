using System.Linq;
using UnityEngine;

/// <summary>
/// The lord's equipment screen: a tapped item opens its listing (equip, remove, upgrade). The
/// equip/remove edits of an item's visit are sent when the next item is opened or the screen closes
/// (HeroEquipmentState.StoreInitialState / CommitModifiedState).
/// </summary>
public class UIHeroEquipmentWindow : MonoBehaviour
{
	public UIHeroEquipmentListing listing;

	private bool m_Editing;

	public void ShowItem(int equipmentId)
	{
		CommitEdits();
		EquipmentItemState item = Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.First(x => x.EquipmentId == equipmentId);
		Game.Instance.HeroCurrentEquipment.StoreInitialState(item.ItemTypeKey);
		m_Editing = true;
		listing.SetItem(item, item.SlotId);
		UIWindow.Show(listing.GetComponent<UIPanel>(), false);
	}

	void OnDisable()
	{
		CommitEdits();
	}

	private void CommitEdits()
	{
		if (m_Editing)
		{
			m_Editing = false;
			Game.Instance.HeroCurrentEquipment.CommitModifiedState();
		}
	}
}
