// Stand-in for NGUI's UIToggle: an on/off option; toggles sharing a group number act as radio buttons.
// A change runs onChange with UIToggle.current set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public static UIToggle current;
	static readonly List<UIToggle> s_Active = new List<UIToggle>();

	public int group;
	public bool optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] bool on;

	public bool value
	{
		get { return on; }
		set
		{
			if (on == value) return;
			on = value;
			if (value && group != 0)
				foreach (var other in s_Active.ToArray())
					if (other != this && other.group == group) other.value = false;
			UIToggle previous = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = previous; }
		}
	}

	void OnEnable() { s_Active.Add(this); }

	void OnDisable() { s_Active.Remove(this); }

	// A click flips the toggle, except that the chosen option of a group stays on unless it may be none.
	public void OnClick()
	{
		if (!enabled || (on && group != 0 && !optionCanBeNone)) return;
		value = !on;
	}
}
