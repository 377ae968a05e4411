using System.Collections;
using UnityEngine;

/// <summary>
/// A table of the building information overlay: a header row of column titles, then rows copied
/// from rowPrefab (a UIDetailRow) into table. The row of the building's current level is drawn in
/// currentLevelColor.
/// </summary>
public class InformationView : MonoBehaviour
{
	public UIDetailRow header;
	public UIGrid table;
	public UIDetailRow rowPrefab;
	public UIScrollView scrollView;
	public Color currentLevelColor = Color.green;

	public void SwitchActive(bool isActive)
	{
		NGUITools.SetActive(gameObject, isActive);
	}

	public void EmptyList()
	{
		Utils.ClearChildren(table.transform);
	}

	/// <summary>
	/// Titles the value columns; the first column holds the level or the row name.
	/// </summary>
	public void SetupTableView(params string[] columnTitles)
	{
		for (int i = 0; i < header.rightValues.Length; i++)
		{
			header.rightValues[i].text = i < columnTitles.Length ? columnTitles[i] : string.Empty;
		}
	}

	public void AddRow(int index, string name, string value)
	{
		AddRow(name, new string[] { value }, false);
	}

	public void AddRow(int currentLevel, int level, params string[] values)
	{
		AddRow(level.ToString(), values, level == currentLevel);
	}

	private void AddRow(string title, string[] values, bool isCurrent)
	{
		UIDetailRow row = NGUITools.AddChild(table.gameObject, rowPrefab.gameObject).GetComponent<UIDetailRow>();
		row.leftValue.text = title;
		for (int i = 0; i < row.rightValues.Length; i++)
		{
			row.rightValues[i].text = i < values.Length ? values[i] : string.Empty;
			if (isCurrent)
			{
				row.rightValues[i].color = currentLevelColor;
			}
		}
		if (isCurrent)
		{
			row.leftValue.color = currentLevelColor;
		}
	}

	/// <summary>
	/// Lays the rows out; a scroll view given is moved back to the top.
	/// </summary>
	public void Refresh(UIScrollView view)
	{
		table.Reposition();
		if (view != null)
		{
			view.ResetPosition();
		}
	}

	/// <summary>
	/// Lays the rows out again at the end of the frame, once the new rows have their sizes.
	/// </summary>
	public IEnumerator RefreshDelay()
	{
		yield return new WaitForEndOfFrame();
		Refresh(scrollView);
	}
}
