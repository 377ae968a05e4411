using System;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The lord toggle of the march troop selector: whether the lord goes with the march. The lord
/// cannot be taken while out in another march (or captured), nor to reinforce a wonder that has
/// no king.
/// </summary>
public class UILordSelectorTroopsMenu : MonoBehaviour
{
	public UISprite checkSprite;

	public event Action OnSelectorChanged;

	private bool m_IsWonderReinforceNoKing;

	public bool TakeLordInBattle { get; private set; }

	public bool IsLordInBattle
	{
		get { return Game.Instance.HeroHandler.Hero.Status != Hero.HeroStatus.Resting; }
	}

	// Each march starts without the lord; the march that closes the selector still reads the toggle.
	void OnEnable()
	{
		TakeLordInBattle = false;
		Refresh();
	}

	void OnDisable()
	{
		m_IsWonderReinforceNoKing = false;
	}

	void OnClick()
	{
		OnLordSelectorClick();
	}

	public void OnLordSelectorClick()
	{
		if (IsLordInBattle || m_IsWonderReinforceNoKing)
		{
			return;
		}
		TakeLordInBattle = !TakeLordInBattle;
		Refresh();
		if (OnSelectorChanged != null)
		{
			OnSelectorChanged();
		}
	}

	/// <summary>
	/// Shows the lord as taken when the march preset of the slot takes him.
	/// </summary>
	public void ShouldShowLordActive(int presetSlot)
	{
		JSONNode preset;
		TakeLordInBattle = Game.Instance.MarchPresets.TryGetValue(presetSlot, out preset) && preset["preset"]["hero"].AsInt == 1;
		Refresh();
	}

	public void SetupWonderReinforceNoKingState()
	{
		m_IsWonderReinforceNoKing = true;
		TakeLordInBattle = false;
		Refresh();
	}

	private void Refresh()
	{
		NGUITools.SetActive(checkSprite.gameObject, TakeLordInBattle);
	}
}
