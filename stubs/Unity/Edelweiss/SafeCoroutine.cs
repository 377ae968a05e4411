// Stand-in for the Edelweiss safe-coroutine plug-in: runs a coroutine; an exception inside it is logged, not lost.
using System;
using System.Collections;
using UnityEngine;

namespace Edelweiss.Coroutine
{
	public static class SafeCoroutineExtensions
	{
		public static UnityEngine.Coroutine StartSafeCoroutine(this MonoBehaviour behaviour, IEnumerator routine)
		{
			return behaviour.StartCoroutine(Safe(routine));
		}

		static IEnumerator Safe(IEnumerator routine)
		{
			while (true)
			{
				object current;
				try
				{
					if (!routine.MoveNext())
						yield break;
					current = routine.Current;
				}
				catch (Exception e)
				{
					Debug.LogError(e.ToString());
					yield break;
				}
				yield return current;
			}
		}
	}
}
