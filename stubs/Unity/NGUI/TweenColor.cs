// Stand-in for NGUI's TweenColor: tweens the colour of the object's widget.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget widget;

	// Sets the colour of the object's own widget, else of the first one below it.
	protected override void Apply(float f)
	{
		if (widget == null) widget = GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>();
		if (widget != null) widget.color = Color.Lerp(from, to, f);
	}
}
