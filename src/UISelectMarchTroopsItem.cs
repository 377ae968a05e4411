using UnityEngine;

/// <summary>
/// One troop type of the march troop selector: a slider from none to all the soldiers of that type
/// the player has, and an input showing (or taking) the number chosen. Each change is checked by
/// the selector against the march size.
/// </summary>
public class UISelectMarchTroopsItem : MonoBehaviour
{
	public UISlider slider;
	public UIInput selectedNrOfSoldiersLabel;
	public UILabel troopName;
	public UILabel totalLabel;
	public UISprite troopIcon;

	public uint troopTier;
	public uint troopType;
	public int currentSliderValue;

	private Troop m_Troop;
	private UISelectMarchTroops m_Selector;

	public uint TotalNrOfSoldiers { get; private set; }

	public Troop GetTroop()
	{
		return m_Troop;
	}

	/// <summary>
	/// Starts at the preset's amount (none outside presets); a slot whose preset is saved already
	/// cannot be changed.
	/// </summary>
	public void SetData(uint totalSoldiers, Troop troop, UISelectMarchTroops selector, uint maxMarchSize, uint presetAmount, bool isPresetSaved)
	{
		m_Troop = troop;
		m_Selector = selector;
		TotalNrOfSoldiers = totalSoldiers;
		troopTier = troop.Tier;
		troopType = troop.Type;
		troopName.text = troop.Name;
		totalLabel.text = "/ " + Utils.FormatNumber(totalSoldiers);
		troopIcon.spriteName = "troop_tier_" + troop.Tier + "_" + troop.Type;
		EventDelegate.Set(slider.onChange, OnSliderChange);
		EventDelegate.Set(selectedNrOfSoldiersLabel.onSubmit, OnInputSubmit);
		slider.value = System.Math.Min(System.Math.Min(presetAmount, maxMarchSize), totalSoldiers) / (float)totalSoldiers;
		slider.enabled = !isPresetSaved;
		OnSliderChange();
	}

	public void OnSliderChange()
	{
		currentSliderValue = Mathf.RoundToInt(slider.value * TotalNrOfSoldiers);
		selectedNrOfSoldiersLabel.value = Utils.FormatNumber(currentSliderValue);
		m_Selector.CheckTroops(this);
	}

	public void OnInputSubmit()
	{
		int amount;
		if (int.TryParse(selectedNrOfSoldiersLabel.value, out amount))
		{
			slider.value = Mathf.Clamp01(amount / (float)TotalNrOfSoldiers);
		}
		OnSliderChange();
	}
}
