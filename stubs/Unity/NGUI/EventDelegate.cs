// Stand-in for NGUI's EventDelegate: a callback held in a widget's event list (onClick, onChange, ...).
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public bool oneShot;

	public EventDelegate(Callback call) { mCallback = call; }

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	// Runs every delegate of the list in order; one-shot delegates are removed once run.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var del in list.ToArray())
		{
			if (del == null) continue;
			if (del.oneShot) list.Remove(del);
			del.Execute();
		}
	}

	// Appends the callback (a callback added twice runs twice).
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		var del = new EventDelegate(callback);
		del.oneShot = oneShot;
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
		return list != null && list.RemoveAll(d => d != null && d.mCallback == callback) > 0;
	}
}
