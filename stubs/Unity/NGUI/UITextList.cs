// Stand-in for NGUI's UITextList: keeps the paragraphs added and shows them, one a line, in its label.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	// 0 shows the first lines, 1 the last.
	public float scrollValue;

	readonly List<string> lines = new List<string>();

	public void Add(string text)
	{
		lines.Add(text);
		UpdateLabel();
	}

	public void Clear()
	{
		lines.Clear();
		scrollValue = 0f;
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel == null) textLabel = GetComponent<UILabel>();
		if (textLabel != null) textLabel.text = string.Join("\n", lines);
	}
}
