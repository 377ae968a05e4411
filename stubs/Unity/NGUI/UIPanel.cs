// Stand-in for NGUI's UIPanel: a group of widgets with its own alpha and clip region (nothing is drawn).
using UnityEngine;

public class UIPanel : UIRect
{
	// Size of the clip region, centred on the panel's origin moved by clipOffset.
	public float width;
	public float height;
	public Vector2 clipOffset;

	[SerializeField] float opacity = 1f;

	public override float alpha { get { return opacity; } set { opacity = Mathf.Clamp01(value); } }

	internal override void GetEdges(out Vector2 min, out Vector2 max)
	{
		Vector3 p = transform.localPosition;
		min = new Vector2(p.x + clipOffset.x - width * 0.5f, p.y + clipOffset.y - height * 0.5f);
		max = new Vector2(min.x + width, min.y + height);
	}

	internal override void SetEdges(Vector2 min, Vector2 max)
	{
		Vector3 p = transform.localPosition;
		width = max.x - min.x;
		height = max.y - min.y;
		clipOffset = new Vector2((min.x + max.x) * 0.5f - p.x, (min.y + max.y) * 0.5f - p.y);
	}
}
