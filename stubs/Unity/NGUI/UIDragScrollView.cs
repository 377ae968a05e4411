// Stand-in for NGUI's UIDragScrollView: marks an item whose drags move the given scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
