// Stand-in for NGUI's UIProgressBar: a 0..1 value; a change runs onChange with UIProgressBar.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float amount = 1f;

	public float value
	{
		get { return amount; }
		set
		{
			value = Mathf.Clamp01(value);
			if (amount == value) return;
			amount = value;
			ForceUpdate();
		}
	}

	// Runs onChange for the current value.
	public void ForceUpdate()
	{
		UIProgressBar previous = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = previous; }
	}
}
