using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The alliance members list: asks for the members when opened and shows a row (name, power) per
/// member, named by the member's user id; the player's own row is highlighted.
/// </summary>
public class UIMembersView : MonoBehaviour
{
	public UIGrid grid;
	public UIDetailRow rowPrefab;

	void OnEnable()
	{
		GameManager.UpdateAllianceMembers += ShowMembers;
		GameManager.Instance.GetAllianceMembers();
	}

	void OnDisable()
	{
		GameManager.UpdateAllianceMembers -= ShowMembers;
	}

	private void ShowMembers(List<AllianceMember> members)
	{
		Utils.ClearChildren(grid.transform);
		foreach (AllianceMember member in members)
		{
			UIDetailRow row = NGUITools.AddChild(grid.gameObject, rowPrefab.gameObject).GetComponent<UIDetailRow>();
			row.name = member.UserId.ToString();
			row.leftValue.text = member.IsHighlighted ? "[F6CB51]" + member.Name + "[-]" : member.Name;
			row.rightValues[0].text = Utils.FormatNumber(member.Power);
		}
		grid.Reposition();
	}

	public void RemoveUserFromView(int userId)
	{
		Transform row = grid.transform.Find(userId.ToString());
		if (row != null)
		{
			NGUITools.Destroy(row.gameObject);
		}
		grid.Reposition();
	}
}
