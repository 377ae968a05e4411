// Stand-in for NGUI's EventDelegate: a callback held in a widget's event list (onClick, onChange, ...). A callback on a
// script is kept, as a scene keeps it, as the script and its method's name, so a copy made by Instantiate calls the
// method on the copy's own script.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour script;
	[SerializeField] string methodName;
	Callback call;

	EventDelegate(Callback call)
	{
		this.call = call;
		if (call == null) return;
		script = call.Target as MonoBehaviour;
		methodName = call.Method.Name;
	}

	// The callback; a copied one is found on its script by the method's name.
	Callback Call
	{
		get
		{
			if (call == null && script != null) call = (Callback)Delegate.CreateDelegate(typeof(Callback), script, methodName, false, false);
			return call;
		}
	}

	// Runs every callback of the list in order.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var del in list.ToArray())
			if (del != null && del.Call != null) del.Call();
	}

	// Appends the callback; one the list already holds is not added again.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (var held in list)
			if (held != null && held.Call == callback) return held;
		var del = new EventDelegate(callback);
		list.Add(del);
		return del;
	}

	// Replaces the whole list with the one callback.
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		return Add(list, callback);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		return list != null && list.RemoveAll(d => d != null && d.Call == callback) > 0;
	}
}
