using System;
using UnityEngine;

/// <summary>
/// Serialized set of the train menu's widgets: the chosen troop, the amount slider and input, and
/// one cost label per resource (each under its own row in resourceGrid).
/// </summary>
[Serializable]
public class TrainTroopsDisplay
{
	public UILabel name;
	public UILabel upkeep;
	public UILabel type;
	public UILabel trainDuration;
	public UIInput amount;
	public UISlider amountSlider;
	public UISprite troopIcon;
	public UILabel troopStrong;
	public UILabel troopWeak;
	public GameObject resourceGrid;
	public UILabel foodResourceAmount;
	public UILabel woodResourceAmount;
	public UILabel ironResourceAmount;
	public UILabel stoneResourceAmount;
	public UILabel silverResourceAmount;
	public UIButton trainButton;
}
