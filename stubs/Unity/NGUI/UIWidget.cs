// Stand-in for NGUI's UIWidget: a sized, coloured rectangle placed by its pivot (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int width = 100;
	public int height = 100;

	public override float alpha { get { return color.a; } set { color.a = value; } }

	// Where the pivot lies inside the rectangle: (0,0) bottom-left, (1,1) top-right.
	public Vector2 pivotOffset
	{
		get
		{
			int i = (int)pivot;
			return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
		}
	}

	internal override void GetEdges(out Vector2 min, out Vector2 max)
	{
		Vector2 po = pivotOffset;
		Vector3 p = transform.localPosition;
		min = new Vector2(p.x - po.x * width, p.y - po.y * height);
		max = new Vector2(min.x + width, min.y + height);
	}

	internal override void SetEdges(Vector2 min, Vector2 max)
	{
		width = Mathf.RoundToInt(max.x - min.x);
		height = Mathf.RoundToInt(max.y - min.y);
		Vector2 po = pivotOffset;
		transform.localPosition = new Vector3(min.x + po.x * width, min.y + po.y * height, transform.localPosition.z);
	}
}
