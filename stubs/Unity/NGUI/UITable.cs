// Stand-in for NGUI's UITable: Reposition stacks the active children top down, each as high as its widget.
using UnityEngine;

public class UITable : MonoBehaviour
{
	void Start() { Reposition(); }

	public void Reposition()
	{
		float y = 0f;
		foreach (Transform t in UIGrid.ActiveChildren(transform))
		{
			var w = t.GetComponent<UIWidget>();
			t.localPosition = new Vector3(0f, -y, t.localPosition.z);
			y += w != null ? w.height : 0f;
		}
	}
}
