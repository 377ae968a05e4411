using UnityEngine;

/// <summary>
/// The button that switches between the city view and the kingdom map, each with its top menu.
/// </summary>
public class UISwitchViewButton : MonoBehaviour
{
	void OnClick()
	{
		if (GameManager.isCityViewActive)
		{
			OpenKingdomView();
		}
		else
		{
			OpenCityView();
		}
	}

	public void OpenKingdomView()
	{
		SetCityView(false);
		MetricsManagerHandler.Log_ActionKingdomView("Open Kingdom View");
	}

	public void OpenCityView()
	{
		SetCityView(true);
		MetricsManagerHandler.Log_ActionCityView("Open City View");
	}

	private void SetCityView(bool isCityView)
	{
		UIComponents components = GameManager.Instance.uiComponents;
		GameManager.isCityViewActive = isCityView;
		GameManager.inCityView = isCityView;
		NGUITools.SetActive(components.cityView, isCityView);
		NGUITools.SetActive(components.cityViewTopMenu, isCityView);
		NGUITools.SetActive(components.kingdomView, !isCityView);
		NGUITools.SetActive(components.kingdomViewTopMenu, !isCityView);
	}
}
