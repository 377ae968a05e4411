using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs an action once after a delay, as a coroutine: StartCoroutine(new Timer(5f, false, a).Start())
/// or StartCoroutine(Timer.Start(0.3f, true, a)).
/// </summary>
public class Timer
{
	private float m_Delay;
	private bool m_IgnoreTimeScale;
	private Action m_Action;

	public Timer(float delay, bool ignoreTimeScale, Action action)
	{
		m_Delay = delay;
		m_IgnoreTimeScale = ignoreTimeScale;
		m_Action = action;
	}

	public IEnumerator Start()
	{
		float start = m_IgnoreTimeScale ? Time.realtimeSinceStartup : Time.time;
		while ((m_IgnoreTimeScale ? Time.realtimeSinceStartup : Time.time) - start < m_Delay)
		{
			yield return null;
		}
		m_Action();
	}

	public static IEnumerator Start(float delay, bool ignoreTimeScale, Action action)
	{
		return new Timer(delay, ignoreTimeScale, action).Start();
	}
}
