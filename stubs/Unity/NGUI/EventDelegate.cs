// Stand-in for NGUI's EventDelegate: a callback held in a widget's event list (onClick, onChange, ...).
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback call;

	EventDelegate(Callback call) { this.call = call; }

	// Runs every callback of the list in order.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var del in list.ToArray())
			if (del != null && del.call != null) del.call();
	}

	// Appends the callback (a callback added twice runs twice).
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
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
		return list != null && list.RemoveAll(d => d != null && d.call == callback) > 0;
	}
}
