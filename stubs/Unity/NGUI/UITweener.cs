// Stand-in for NGUI's UITweener: base of the tweens. While enabled on an active object it moves its factor
// from 0 to 1 (or back) over `duration` seconds in the frame loop, applies the eased value, and at the end
// (style Once) disables itself and runs onFinished with UITweener.current set to it.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	float mDirection = 1f;
	bool mStarted;
	float mDelayLeft;
	Action<float> mStep;

	void OnEnable()
	{
		if (mStep == null) mStep = Step;
		EngineLoop.AddUpdater(mStep);
	}

	void OnDisable() { EngineLoop.RemoveUpdater(mStep); }

	void Step(float deltaTime)
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= deltaTime;
			return;
		}
		mFactor += duration > 0f ? mDirection * deltaTime / duration : mDirection;
		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -mDirection; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = -mDirection; }
			mFactor = Mathf.Clamp01(mFactor);
		}
		bool finished = style == Style.Once && (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f);
		mFactor = Mathf.Clamp01(mFactor);
		Sample(mFactor, finished);
		if (!finished) return;
		enabled = false;
		UITweener previous = current;
		current = this;
		try { EventDelegate.Execute(onFinished); }
		finally { current = previous; }
	}

	public void Sample(float factor, bool isFinished) { OnUpdate(Ease(Mathf.Clamp01(factor)), isFinished); }

	float Ease(float f)
	{
		switch (method)
		{
			case Method.EaseIn: return 1f - Mathf.Cos(f * Mathf.PI * 0.5f);
			case Method.EaseOut: return Mathf.Sin(f * Mathf.PI * 0.5f);
			case Method.EaseInOut: return 0.5f - 0.5f * Mathf.Cos(f * Mathf.PI);
			case Method.BounceIn: return 1f - Bounce(1f - f);
			case Method.BounceOut: return Bounce(f);
		}
		return f;
	}

	// A ball dropped from 1 to 0 bouncing three times, read upside down (0 at the start, 1 at the end).
	static float Bounce(float f)
	{
		if (f < 1f / 2.75f) return 7.5625f * f * f;
		if (f < 2f / 2.75f) { f -= 1.5f / 2.75f; return 7.5625f * f * f + 0.75f; }
		if (f < 2.5f / 2.75f) { f -= 2.25f / 2.75f; return 7.5625f * f * f + 0.9375f; }
		f -= 2.625f / 2.75f;
		return 7.5625f * f * f + 0.984375f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	// Back to the start of the current direction, start value applied, delay counted again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	// Gets (or adds) the tween on the object and starts it forward from the beginning.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.mFactor = 0f;
		comp.mDirection = 1f;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}
