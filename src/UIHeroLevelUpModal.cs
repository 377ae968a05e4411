using I2.Loc;
using UnityEngine;

/// <summary>
/// Shown when the hero reaches a new level: the level, the power and skill points it gave, and
/// the skill points now waiting to be spent.
/// </summary>
public class UIHeroLevelUpModal : MonoBehaviour
{
	public UILabel levelLabel;
	public UILabel powerLabel;
	public UILabel skillPointsLabel;
	public UILabel availableSkillPointsLabel;

	public void Set(int level, int power, int skillPoints, int availableSkillPoints)
	{
		levelLabel.text = ScriptLocalization.Level + " " + level;
		powerLabel.text = "+" + Utils.FormatNumber(power);
		skillPointsLabel.text = "+" + skillPoints;
		availableSkillPointsLabel.text = availableSkillPoints.ToString();
	}
}
