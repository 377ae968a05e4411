/*
 * SetTroop fills all five labels and the icon of a troop stats panel from one Troop.
 */
using UnityEngine;

/// <summary>
/// A troop's stats: name, type, load, speed and upkeep.
/// </summary>
public class UITroopStatsModal : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel typeLabel;
	public UILabel loadLabel;
	public UILabel speedLabel;
	public UILabel upkeepLabel;
	public UISprite troopIcon;

	public void SetTroop(Troop troop)
	{
		nameLabel.text = troop.Name;
		typeLabel.text = troop.TypeName;
		loadLabel.text = Utils.FormatNumber(troop.Load);
		// Plain ToString, so speed gets no thousands separators, unlike load and upkeep.
		speedLabel.text = troop.RealSpeed.ToString();
		upkeepLabel.text = Utils.FormatNumber(troop.Upkeep);
		// The sprite is named by tier then type, e.g. tier 2 gives "troop_tier_2_" plus the type's
		// text.
		troopIcon.spriteName = "troop_tier_" + troop.Tier + "_" + troop.Type;
	}
}
