using UnityEngine;

/// <summary>
/// One city quest row: its short description and a tick when completed. Clicking it makes it the
/// active quest and opens the quest details.
/// </summary>
public class QuestDisplay : MonoBehaviour
{
	public static CityQuest activeQuest;

	public UILabel descriptionLabel;
	public GameObject completedTick;

	public CityQuest Quest { get; private set; }

	public void SetQuest(CityQuest quest)
	{
		Quest = quest;
		descriptionLabel.text = quest.GetShortDescription();
		NGUITools.SetActive(completedTick, quest.GetQuestCategory() == CityQuest.Category.Completed);
	}

	void OnClick()
	{
		activeQuest = Quest;
		GameManager.Instance.uiScripts.uiQuestDetails.StartUpdateDisplay(Quest, this);
	}
}
