using UnityEngine;

/// <summary>
/// A leaderboard tab button: which ranking it asks for, and for whom.
/// </summary>
public class UILeaderboardButton : MonoBehaviour
{
	public enum LeaderboardActionType
	{
		Power,
		Kills
	}

	public enum LeaderboardRequestFor
	{
		Players,
		Alliances
	}

	public LeaderboardActionType actionType;
	public LeaderboardRequestFor requestFor;

	void OnClick()
	{
		GameManager.Instance.GetLeaderboard(actionType, requestFor);
	}
}
