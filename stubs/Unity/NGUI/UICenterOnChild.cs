// Stand-in for NGUI's UICenterOnChild: scrolls the scroll view above it so that a child sits in the middle of
// the view; onCenter runs at once and onFinished when the move is over (in the frame loop).
using System;
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public Action<GameObject> onCenter;
	public Action onFinished;

	GameObject centered;

	public GameObject centeredObject { get { return centered; } }

	public void CenterOn(Transform target)
	{
		centered = target != null ? target.gameObject : null;
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (target != null && sv != null)
		{
			Vector2 d = Offset(target, sv);
			sv.MoveRelative(new Vector3(sv.canMoveHorizontally ? -d.x : 0f, sv.canMoveVertically ? -d.y : 0f, 0f));
		}
		if (onCenter != null) onCenter(centered);
		Action<float> finish = null;
		finish = deltaTime =>
		{
			EngineLoop.RemoveUpdater(finish);
			if (this != null && onFinished != null) onFinished();
		};
		EngineLoop.AddUpdater(finish);
	}

	// Centres on the active child nearest to the middle of the view.
	public void Recenter()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		Transform best = null;
		float bestDistance = float.MaxValue;
		foreach (Transform child in transform)
		{
			if (!child.gameObject.activeSelf) continue;
			float distance = (sv != null ? Offset(child, sv) : new Vector2(child.localPosition.x, child.localPosition.y)).sqrMagnitude;
			if (distance < bestDistance)
			{
				best = child;
				bestDistance = distance;
			}
		}
		if (best != null) CenterOn(best);
	}

	// From the middle of the view to the middle of the target, in the scroll view's space.
	static Vector2 Offset(Transform target, UIScrollView sv)
	{
		Vector2 min, max;
		UIRect.RectIn(target, sv.transform, out min, out max);
		return (min + max) * 0.5f - sv.panel.clipOffset;
	}
}
