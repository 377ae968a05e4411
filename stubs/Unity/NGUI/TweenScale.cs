// Stand-in for NGUI's TweenScale: tweens the object's local scale.
using UnityEngine;

/// <summary>
/// Sets local scale linearly between from and to; Begin starts from the current scale.
/// </summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Apply(float f) { transform.localScale = from + (to - from) * f; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		return comp;
	}
}
