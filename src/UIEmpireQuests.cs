using UnityEngine;

/// <summary>
/// The quests window: a tab per kind of quest; picking one shows its list panel and hides the
/// others.
/// </summary>
public class UIEmpireQuests : MonoBehaviour
{
	public enum QuestsType
	{
		City,
		Daily,
		Alliance,
		Vip
	}

	public void PickQuestsTypes(QuestsType questsType)
	{
		UIWindows windows = GameManager.Instance.uiWindows;
		NGUITools.SetActive(windows.cityQuests.gameObject, questsType == QuestsType.City);
		NGUITools.SetActive(windows.dailyQuests.gameObject, questsType == QuestsType.Daily);
		NGUITools.SetActive(windows.allianceQuests.gameObject, questsType == QuestsType.Alliance);
		NGUITools.SetActive(windows.vipQuests.gameObject, questsType == QuestsType.Vip);
	}
}
