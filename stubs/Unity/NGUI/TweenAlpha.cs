// Stand-in for NGUI's TweenAlpha: tweens the alpha of the object's UIRect (widget or panel).
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect rect;
	float ownAlpha = 1f;

	// The object's own rect, else the first one below it; an object without any keeps the alpha here.
	public float value
	{
		get { return Rect() != null ? rect.alpha : ownAlpha; }
		set { if (Rect() != null) rect.alpha = value; else ownAlpha = value; }
	}

	UIRect Rect()
	{
		if (rect == null) rect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>();
		return rect;
	}

	protected override void Apply(float f) { value = Mathf.Lerp(from, to, f); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		return comp;
	}
}
