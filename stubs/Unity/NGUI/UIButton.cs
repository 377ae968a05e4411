// Stand-in for NGUI's UIButton: a click runs its onClick list with UIButton.current set to it.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;
	public Color defaultColor = Color.white;

	// Called on a click (the player's tap); a disabled button ignores it.
	public void OnClick()
	{
		if (!isEnabled || !enabled) return;
		UIButton previous = current;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = previous; }
	}
}
