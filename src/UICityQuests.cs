using UnityEngine;

/// <summary>
/// The city quests list: a QuestDisplay row per quest of GameManager.cityQuests, rebuilt each time
/// the list opens (or after a quest was collected).
/// </summary>
public class UICityQuests : MonoBehaviour
{
	public UIGrid grid;
	public QuestDisplay questPrefab;

	public void OnEnable()
	{
		Utils.ClearChildren(grid.transform);
		foreach (CityQuest quest in GameManager.Instance.cityQuests)
		{
			QuestDisplay row = NGUITools.AddChild(grid.gameObject, questPrefab.gameObject).GetComponent<QuestDisplay>();
			row.name = quest.GetID().ToString();
			row.SetQuest(quest);
		}
		grid.Reposition();
	}
}
