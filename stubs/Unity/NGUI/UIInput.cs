// Stand-in for NGUI's UIInput: a text field; changing its value runs onChange, Submit runs onSubmit
// (UIInput.current is the field meanwhile). Its label shows the value, or defaultText when empty.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public string defaultText = "";
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	[SerializeField] string typed = "";

	public string value
	{
		get { return typed; }
		set
		{
			if (value == null) value = "";
			if (typed == value) return;
			typed = value;
			UpdateLabel();
			Run(onChange);
		}
	}

	// The player pressed Enter.
	public void Submit() { Run(onSubmit); }

	void Start() { UpdateLabel(); }

	void UpdateLabel()
	{
		if (label != null) label.text = typed.Length == 0 ? defaultText : typed;
	}

	void Run(List<EventDelegate> list)
	{
		UIInput previous = current;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = previous; }
	}
}
