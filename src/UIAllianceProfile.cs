using UnityEngine;

/// <summary>
/// The player's alliance window: asks for the alliance when opened and shows its tag and name, its
/// leader, and its power and member count.
/// </summary>
public class UIAllianceProfile : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel leaderLabel;
	public UILabel detailsLabel;

	void OnEnable()
	{
		GameManager.UpdateAlliance += ShowAlliance;
		GameManager.Instance.GetAlliance();
	}

	void OnDisable()
	{
		GameManager.UpdateAlliance -= ShowAlliance;
	}

	// A null alliance (the player has none) leaves the labels empty.
	private void ShowAlliance(Alliance alliance)
	{
		nameLabel.text = alliance == null ? string.Empty : "<" + alliance.Acronym + ">" + alliance.Name;
		leaderLabel.text = alliance == null ? string.Empty : I2.Loc.ScriptLocalization.AllianceLeader + ": " + alliance.LeaderName;
		detailsLabel.text = alliance == null ? string.Empty : I2.Loc.ScriptLocalization.AlliancePower + ": " + Utils.FormatNumber(alliance.Power) + "     " + I2.Loc.ScriptLocalization.Members + ": " + Utils.FormatNumber((long)alliance.Members);
	}
}
