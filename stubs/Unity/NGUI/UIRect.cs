// Stand-in for NGUI's UIRect: base of widgets and panels, with alpha and the four edge anchors.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	// One edge's anchor: the edge sits at `relative` of the target's extent (0 = left/bottom, 1 = right/top)
	// plus `absolute` pixels.
	[System.Serializable]
	public class Anchor
	{
		public Transform target;
		public float relative;
		public int absolute;

		public Anchor(float relative) { this.relative = relative; }
	}

	public Anchor leftAnchor = new Anchor(0f);
	public Anchor rightAnchor = new Anchor(1f);
	public Anchor bottomAnchor = new Anchor(0f);
	public Anchor topAnchor = new Anchor(1f);

	public abstract float alpha { get; set; }

	public GameObject cachedGameObject { get { return gameObject; } }

	public Transform cachedTransform { get { return transform; } }

	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		SetEdge(leftAnchor, t, 0f, left);
		SetEdge(bottomAnchor, t, 0f, bottom);
		SetEdge(rightAnchor, t, 1f, right);
		SetEdge(topAnchor, t, 1f, top);
	}

	static void SetEdge(Anchor a, Transform t, float relative, int absolute)
	{
		a.target = t;
		a.relative = relative;
		a.absolute = absolute;
	}

	// The targets are looked up at every update, so there is nothing to reset.
	public void ResetAnchors() { }

	public void ResetAndUpdateAnchors()
	{
		ResetAnchors();
		UpdateAnchors();
	}

	// Moves every anchored edge to its place in the parent's space; an edge without a target stays where it is.
	public void UpdateAnchors()
	{
		Vector2 min, max;
		GetEdges(out min, out max);
		if (leftAnchor.target != null) min.x = Edge(leftAnchor, true);
		if (rightAnchor.target != null) max.x = Edge(rightAnchor, true);
		if (bottomAnchor.target != null) min.y = Edge(bottomAnchor, false);
		if (topAnchor.target != null) max.y = Edge(topAnchor, false);
		SetEdges(min, max);
	}

	float Edge(Anchor a, bool horizontal)
	{
		Vector2 min, max;
		RectIn(a.target, transform.parent, out min, out max);
		return horizontal ? Mathf.Lerp(min.x, max.x, a.relative) + a.absolute : Mathf.Lerp(min.y, max.y, a.relative) + a.absolute;
	}

	// The target's rectangle in the space of `space`: its widget or panel size around its position (a point otherwise).
	internal static void RectIn(Transform target, Transform space, out Vector2 min, out Vector2 max)
	{
		Vector3 p = space != null ? space.InverseTransformPoint(target.position) : target.position;
		min = max = new Vector2(p.x, p.y);
		var rect = target.GetComponent<UIRect>();
		if (rect != null)
		{
			Vector2 lmin, lmax;
			rect.GetEdges(out lmin, out lmax);
			Vector3 lp = target.localPosition;
			min = new Vector2(p.x + lmin.x - lp.x, p.y + lmin.y - lp.y);
			max = new Vector2(p.x + lmax.x - lp.x, p.y + lmax.y - lp.y);
		}
	}

	// The edges of this rect in its parent's space.
	internal abstract void GetEdges(out Vector2 min, out Vector2 max);

	internal abstract void SetEdges(Vector2 min, Vector2 max);
}
