// Stand-in for NGUI's UITweener: base of the tweens. While enabled on an active object it moves its progress
// from 0 to 1 over `duration` seconds in the frame loop (after `delay`), applies the eased value, and at the end
// disables itself and runs onFinished with UITweener.current set to it.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, BounceIn }
	// The callers play each tween once.
	public enum Style { Once }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float progress;
	bool begun;
	float waitLeft;
	Action<float> step;

	void OnEnable()
	{
		if (step == null) step = Step;
		EngineLoop.AddUpdater(step);
	}

	void OnDisable() { EngineLoop.RemoveUpdater(step); }

	void Step(float deltaTime)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (!begun)
		{
			begun = true;
			waitLeft = delay;
		}
		if (waitLeft > 0f)
		{
			waitLeft -= deltaTime;
			return;
		}
		progress = Mathf.Clamp01(progress + (duration > 0f ? deltaTime / duration : 1f));
		Show(progress);
		if (progress < 1f) return;
		enabled = false;
		UITweener previous = current;
		current = this;
		try { EventDelegate.Execute(onFinished); }
		finally { current = previous; }
	}

	void Show(float f) { Apply(method == Method.BounceIn ? 1f - Bounce(1f - f) : f); }

	// A ball dropped from 1 to 0 bouncing three times, read upside down (0 at the start, 1 at the end).
	static float Bounce(float f)
	{
		if (f < 1f / 2.75f) return 7.5625f * f * f;
		if (f < 2f / 2.75f) { f -= 1.5f / 2.75f; return 7.5625f * f * f + 0.75f; }
		if (f < 2.5f / 2.75f) { f -= 2.25f / 2.75f; return 7.5625f * f * f + 0.9375f; }
		f -= 2.625f / 2.75f;
		return 7.5625f * f * f + 0.984375f;
	}

	/// <summary>Sets the tweened value for the eased progress f (0 at the start, 1 at the end).</summary>
	protected abstract void Apply(float f);

	// Back to the start, start value applied, delay counted again.
	public void ResetToBeginning()
	{
		begun = false;
		progress = 0f;
		Show(0f);
	}

	// Gets (or adds) the tween on the object and starts it from the beginning.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.begun = false;
		comp.progress = 0f;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}
