// Stand-in for NGUI's TweenAlpha: tweens the alpha of the object's UIRect (widget or panel).
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;
	float mAlpha = 1f;

	// The object's own rect, else the first one below it; an object without any keeps the alpha here.
	public float value
	{
		get { return Rect() != null ? mRect.alpha : mAlpha; }
		set { if (Rect() != null) mRect.alpha = value; else mAlpha = value; }
	}

	UIRect Rect()
	{
		if (mRect == null) mRect = GetComponent<UIRect>() ?? GetComponentInChildren<UIRect>();
		return mRect;
	}

	protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		return comp;
	}
}
