// Stand-in for NGUI's UIWidget: a sized, coloured rectangle centred on its position (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
	// The callers centre their widgets.
	public enum Pivot { Center }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int width = 100;
	public int height = 100;

	public override float alpha { get { return color.a; } set { color.a = value; } }

	internal override void GetEdges(out Vector2 min, out Vector2 max)
	{
		Vector3 p = transform.localPosition;
		min = new Vector2(p.x - width * 0.5f, p.y - height * 0.5f);
		max = new Vector2(min.x + width, min.y + height);
	}

	internal override void SetEdges(Vector2 min, Vector2 max)
	{
		width = Mathf.RoundToInt(max.x - min.x);
		height = Mathf.RoundToInt(max.y - min.y);
		transform.localPosition = new Vector3(min.x + width * 0.5f, min.y + height * 0.5f, transform.localPosition.z);
	}
}
