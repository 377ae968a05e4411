// Stand-in for NGUI's TweenColor: tweens the colour of the object's widget.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget mWidget;

	// Sets the colour of the object's own widget, else of the first one below it.
	public Color value
	{
		set { if (Widget() != null) mWidget.color = value; }
	}

	UIWidget Widget()
	{
		if (mWidget == null) mWidget = GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>();
		return mWidget;
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }
}
