// Stand-in for NGUI's TweenColor: tweens the colour of the object's widget.
using UnityEngine;

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	UIWidget mWidget;
	Color mColor = Color.white;

	// The object's own widget, else the first one below it; an object without any keeps the colour here.
	public Color value
	{
		get { return Widget() != null ? mWidget.color : mColor; }
		set { if (Widget() != null) mWidget.color = value; else mColor = value; }
	}

	UIWidget Widget()
	{
		if (mWidget == null) mWidget = GetComponent<UIWidget>() ?? GetComponentInChildren<UIWidget>();
		return mWidget;
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		comp.from = comp.value;
		comp.to = color;
		return comp;
	}
}
