// Stand-in for NGUI's UITextList: keeps the last paragraphs added and shows them, one a line, in its label.
using System.Collections.Generic;
using UnityEngine;

public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 100;
	// 0 shows the first lines, 1 the last.
	public float scrollValue;

	readonly List<string> mParagraphs = new List<string>();

	public void Add(string text)
	{
		mParagraphs.Add(text);
		while (mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
		UpdateLabel();
	}

	public void Clear()
	{
		mParagraphs.Clear();
		scrollValue = 0f;
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel == null) textLabel = GetComponent<UILabel>();
		if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
	}
}
