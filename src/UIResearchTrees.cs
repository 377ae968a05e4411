using System;
using I2.Loc;
using UnityEngine;

/// <summary>
/// The research window: a row (name, current level) per research of the chosen category; clicking
/// a row starts researching its next level.
/// </summary>
public class UIResearchTrees : MonoBehaviour
{
	public UIGrid grid;
	/// <summary>
	/// Row template with a UIButton on its root.
	/// </summary>
	public UIDetailRow researchPrefab;

	public void SetResearchCategory(ResearchTypes.Category category)
	{
		Utils.ClearChildren(grid.transform);
		foreach (ResearchTypes.Type type in Enum.GetValues(typeof(ResearchTypes.Type)))
		{
			if (!type.ToString().StartsWith(category + "_"))
			{
				continue;
			}
			int researchType = (int)type;
			int level = Game.Instance.Researches[researchType].CurrentLevel;
			UIDetailRow row = NGUITools.AddChild(grid.gameObject, researchPrefab.gameObject).GetComponent<UIDetailRow>();
			row.name = researchType.ToString();
			row.leftValue.text = ResearchTypes.names[researchType];
			row.rightValues[0].text = ScriptLocalization.Level + " " + level;
			EventDelegate.Add(row.GetComponent<UIButton>().onClick, () => GameManager.Instance.StartResearch(researchType, level + 1));
		}
		grid.Reposition();
	}
}
