// Helper of the plug-in stand-ins (stands in for the native side answering later): runs callbacks on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace StandIn
{
	internal static class Deferred
	{
		static readonly List<Action> pending = new List<Action>();

		static Deferred()
		{
			EngineLoop.AddUpdater(Run);
			EngineLoop.resetting += pending.Clear;
		}

		public static void Post(Action action)
		{
			pending.Add(action);
		}

		static void Run(float deltaTime)
		{
			Action[] now = pending.ToArray();
			pending.Clear();
			foreach (Action a in now)
				a();
		}
	}
}
