using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The leaderboards: each tab button (UILeaderboardButton) shows the leader of its ranking and asks
/// for the ranking when tapped; the rows (rank and name, then the ranked value) fill the grid, the
/// player's own row highlighted. Opening it shows the players by power.
/// </summary>
public class UILeaderboardList : MonoBehaviour
{
	public UIGrid grid;
	public UIDetailRow rowPrefab;

	void OnEnable()
	{
		GameManager.UpdateLeaderboardDetails += ShowRows;
		GameManager.UpdateLeaderboardsLeaders += ShowLeaders;
		GameManager.Instance.GetLeaderboardsLeaders();
		GameManager.Instance.GetLeaderboard(UILeaderboardButton.LeaderboardActionType.Power, UILeaderboardButton.LeaderboardRequestFor.Players);
	}

	void OnDisable()
	{
		GameManager.UpdateLeaderboardDetails -= ShowRows;
		GameManager.UpdateLeaderboardsLeaders -= ShowLeaders;
	}

	// Leaders are keyed by action and target, e.g. "PowerPlayers".
	private void ShowLeaders(JSONNode leaders)
	{
		foreach (UILeaderboardButton button in GetComponentsInChildren<UILeaderboardButton>(true))
		{
			button.GetComponentInChildren<UILabel>().text = button.actionType + " " + button.requestFor + ": " + leaders[button.actionType.ToString() + button.requestFor]["name"].Value;
		}
	}

	private void ShowRows(List<AllianceMember> rows)
	{
		Utils.ClearChildren(grid.transform);
		foreach (AllianceMember member in rows)
		{
			UIDetailRow row = NGUITools.AddChild(grid.gameObject, rowPrefab.gameObject).GetComponent<UIDetailRow>();
			row.name = member.Rank.ToString();
			row.leftValue.text = member.Rank + ". " + (member.IsHighlighted ? "[F6CB51]" + member.Name + "[-]" : member.Name);
			row.rightValues[0].text = Utils.FormatNumber(member.Power);
		}
		grid.Reposition();
	}
}
