// Stand-in for NGUI's UIScrollView: moves its content (this object, with its panel's clipOffset moved the other
// way) within the bounds of the widgets under it. Drag amount 0 shows the left/top end, 1 the right/bottom end.
using System;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical }

	public Movement movement = Movement.Horizontal;
	// Nothing drags here, so it is never raised.
	public Action onDragFinished;

	UIPanel ownPanel;

	public UIPanel panel
	{
		get
		{
			if (ownPanel == null) ownPanel = GetComponent<UIPanel>();
			return ownPanel;
		}
	}

	public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }

	public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		panel.clipOffset -= new Vector2(relative.x, relative.y);
	}

	public void ResetPosition() { SetDragAmount(0f, 0f, false); }

	public void SetDragAmount(float x, float y, bool bars)
	{
		Vector2 min, max;
		if (!ContentBounds(out min, out max)) return;
		Vector2 half = new Vector2(panel.width, panel.height) * 0.5f;
		Vector2 to = new Vector2(Mathf.Lerp(min.x + half.x, max.x - half.x, x), Mathf.Lerp(max.y - half.y, min.y + half.y, y));
		MoveTo(to);
	}

	// Brings the view back inside the content (to the left/top end when the content is smaller); true if it moved.
	public bool RestrictWithinBounds(bool instant)
	{
		Vector2 min, max;
		if (!ContentBounds(out min, out max)) return false;
		Vector2 half = new Vector2(panel.width, panel.height) * 0.5f;
		Vector2 c = panel.clipOffset;
		Vector2 to = new Vector2(
			max.x - min.x <= panel.width ? min.x + half.x : Mathf.Clamp(c.x, min.x + half.x, max.x - half.x),
			max.y - min.y <= panel.height ? max.y - half.y : Mathf.Clamp(c.y, min.y + half.y, max.y - half.y));
		return MoveTo(to);
	}

	// Scrolls by `delta` of the view's size (a negative delta moves the view down/right through the content).
	public void Scroll(float delta)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		MoveRelative(canMoveVertically ? new Vector3(0f, -delta * panel.height, 0f) : new Vector3(delta * panel.width, 0f, 0f));
	}

	// There are no scroll bars to follow the position.
	public void UpdatePosition() { }

	bool MoveTo(Vector2 viewCenter)
	{
		Vector2 d = viewCenter - panel.clipOffset;
		if (!canMoveHorizontally) d.x = 0f;
		if (!canMoveVertically) d.y = 0f;
		if (d == Vector2.zero) return false;
		MoveRelative(new Vector3(-d.x, -d.y, 0f));
		return true;
	}

	// The rectangle (in this object's space) covering every active widget under it.
	bool ContentBounds(out Vector2 min, out Vector2 max)
	{
		min = max = Vector2.zero;
		bool any = false;
		foreach (var w in GetComponentsInChildren<UIWidget>())
		{
			Vector2 wmin, wmax;
			UIRect.RectIn(w.transform, transform, out wmin, out wmax);
			min = any ? new Vector2(Mathf.Min(min.x, wmin.x), Mathf.Min(min.y, wmin.y)) : wmin;
			max = any ? new Vector2(Mathf.Max(max.x, wmax.x), Mathf.Max(max.y, wmax.y)) : wmax;
			any = true;
		}
		return any;
	}
}
