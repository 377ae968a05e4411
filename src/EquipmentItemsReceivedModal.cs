using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Lists the equipment items an opened chest gave (name and amount, one row each) in a modal.
/// </summary>
public class EquipmentItemsReceivedModal : MonoBehaviour
{
	public UIGrid grid;
	public UIDetailRow rowPrefab;

	public void ShowItems(KeyValuePair<EquipmentItemDefinition, int>[] items)
	{
		Utils.ClearChildren(grid.transform);
		foreach (KeyValuePair<EquipmentItemDefinition, int> item in items)
		{
			UIDetailRow row = NGUITools.AddChild(grid.gameObject, rowPrefab.gameObject).GetComponent<UIDetailRow>();
			var group = HeroEquipmentState.EquipmentGroups.FirstOrDefault(x => x.Value == item.Key.ItemGroup).Key;
			row.leftValue.text = I2.Loc.ScriptLocalization.Get("Equipment_" + item.Key.ItemType + group);
			row.rightValues[0].text = "x" + item.Value;
		}
		grid.Reposition();
		UIModal.Instance.Show(gameObject);
	}
}
