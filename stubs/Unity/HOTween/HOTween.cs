// Stand-in for HOTween: tweens move a named field/property over time in the engine's frame loop; sequences run parts in order.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseInQuad, EaseOutQuad, EaseInOutQuad, EaseInCubic, EaseOutCubic, EaseInSine, EaseOutBack }

	public enum LoopType { Restart, Yoyo }

	public interface IHOTweenComponent { }

	public class TweenEvent { }

	public static class HOTween
	{
		static readonly List<ABSTweenComponent> running = new List<ABSTweenComponent>();

		static HOTween()
		{
			EngineLoop.AddUpdater(Update);
			EngineLoop.resetting += running.Clear;
		}

		public static void Init() { }
		public static void Init(bool permanentInstance, bool renameInstanceToCountTweens, bool allowEditorPreviews) { }

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			Tweener t = new Tweener(target, duration, parms);
			Add(t);
			return t;
		}

		public static Tweener To(object target, float duration, string propName, object endValue, bool isRelative, EaseType easeType, float delay)
		{
			return To(target, duration, new TweenParms().Prop(propName, endValue, isRelative).Ease(easeType).Delay(delay));
		}

		/// <summary>Stops the tweens/sequences with this id without completing them.</summary>
		public static void Kill(string id)
		{
			running.RemoveAll(t => t.id == id);
		}

		/// <summary>Jumps the tweens/sequences with this id to their end and calls their OnComplete.</summary>
		public static void Complete(string id)
		{
			foreach (ABSTweenComponent t in running.FindAll(t => t.id == id))
				t.Update(float.MaxValue);
		}

		internal static void Add(ABSTweenComponent t)
		{
			if (!running.Contains(t))
				running.Add(t);
		}

		internal static void Remove(ABSTweenComponent t) { running.Remove(t); }

		static void Update(float deltaTime)
		{
			foreach (ABSTweenComponent t in running.ToArray())
			{
				if (!running.Contains(t))
					continue;
				try
				{
					t.Update(deltaTime);
				}
				catch (Exception e)
				{
					running.Remove(t);
					Debug.LogError(e.ToString());
				}
			}
		}
	}

	/// <summary>Timing shared by tweens and sequences: delay, loops, completion.</summary>
	public abstract class ABSTweenComponent : IHOTweenComponent
	{
		public string id { get; set; }
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal TweenDelegate.TweenCallback onComplete;
		internal TweenDelegate.TweenCallbackWParms onCompleteWParms;
		float elapsed;

		internal abstract float Duration { get; }
		/// <summary>Sets the targets to their state at time t of one loop (0..Duration).</summary>
		internal abstract void Apply(float t);

		internal void SetParms(ABSTweenComponentParms p)
		{
			id = p.id;
			delay = p.delay;
			loops = p.loops;
			loopType = p.loopType;
			onComplete = p.onComplete;
			onCompleteWParms = p.onCompleteWParms;
		}

		/// <summary>Advances the time; at the end sets the end state, drops the tween and calls OnComplete.</summary>
		internal void Update(float deltaTime)
		{
			elapsed = deltaTime == float.MaxValue ? float.MaxValue : elapsed + deltaTime;
			if (!ApplyAt(elapsed))
				return;
			HOTween.Remove(this);
			if (onComplete != null)
				onComplete();
			if (onCompleteWParms != null)
				onCompleteWParms(new TweenEvent());
		}

		/// <summary>Sets the state at time t after the start (delay and loops included); true once over.</summary>
		internal bool ApplyAt(float t)
		{
			t -= delay;
			if (t < 0)
				return false;
			float d = Duration;
			if (loops >= 0 && (d <= 0 || t >= d * loops))
			{
				Apply(loopType == LoopType.Yoyo && (loops - 1) % 2 == 1 ? 0 : d);
				return true;
			}
			int loop = (int)(t / d);
			float lt = t - loop * d;
			Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? d - lt : lt);
			return false;
		}

		internal float TotalDuration { get { return delay + Duration * Math.Max(loops, 1); } }
	}

	public class Tweener : ABSTweenComponent
	{
		readonly object target;
		readonly float duration;
		readonly EaseType ease;
		readonly List<TweenParms.PropInfo> props;
		object[] starts;

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			ease = parms.ease;
			props = parms.props;
			SetParms(parms);
		}

		internal override float Duration { get { return duration; } }

		internal override void Apply(float t)
		{
			if (starts == null)
			{
				starts = new object[props.Count];
				for (int i = 0; i < props.Count; i++)
					starts[i] = Get(props[i].name);
			}
			float f = Ease(ease, duration <= 0 ? 1 : t / duration);
			for (int i = 0; i < props.Count; i++)
			{
				object end = props[i].isRelative ? Plus(starts[i], props[i].endValue) : props[i].endValue;
				Set(props[i].name, Lerp(starts[i], end, f));
			}
		}

		object Get(string name)
		{
			PropertyInfo p = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			return p != null ? p.GetValue(target) : target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance).GetValue(target);
		}

		void Set(string name, object value)
		{
			PropertyInfo p = target.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			if (p != null)
				p.SetValue(target, value);
			else
				target.GetType().GetField(name, BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
		}

		/// <summary>start + by, where by may be a number for a float, or a Vector3/Color.</summary>
		static object Plus(object start, object by)
		{
			if (start is float)
				return (float)start + Convert.ToSingle(by);
			if (start is Vector3 && by is Vector3)
			{
				Vector3 a = (Vector3)start, b = (Vector3)by;
				return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
			}
			if (start is Color && by is Color)
			{
				Color a = (Color)start, b = (Color)by;
				return new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
			}
			if (start is Quaternion && by is Vector3)
			{
				Vector3 a = ((Quaternion)start).eulerAngles, b = (Vector3)by;
				return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
			}
			return by;
		}

		static float L(float a, float b, float f) { return a + (b - a) * f; }

		/// <summary>Angle from a towards b the short way round.</summary>
		static float LA(float a, float b, float f) { float d = ((b - a) % 360 + 540) % 360 - 180; return a + d * f; }

		static object Lerp(object start, object end, float f)
		{
			if (start is float)
				return L((float)start, Convert.ToSingle(end), f);
			if (start is Vector3)
			{
				Vector3 a = (Vector3)start, b = (Vector3)end;
				return new Vector3(L(a.x, b.x, f), L(a.y, b.y, f), L(a.z, b.z, f));
			}
			if (start is Color)
			{
				Color a = (Color)start, b = (Color)end;
				return new Color(L(a.r, b.r, f), L(a.g, b.g, f), L(a.b, b.b, f), L(a.a, b.a, f));
			}
			if (start is Quaternion)
			{
				// The end value of a rotation is given as Euler angles.
				Vector3 a = ((Quaternion)start).eulerAngles, b = end is Quaternion ? ((Quaternion)end).eulerAngles : (Vector3)end;
				return Quaternion.Euler(LA(a.x, b.x, f), LA(a.y, b.y, f), LA(a.z, b.z, f));
			}
			return f >= 1 ? end : start;
		}

		static float Ease(EaseType ease, float x)
		{
			switch (ease)
			{
				case EaseType.Linear: return x;
				case EaseType.EaseInQuad: return x * x;
				case EaseType.EaseInOutQuad: return x < 0.5f ? 2 * x * x : 1 - 2 * (1 - x) * (1 - x);
				case EaseType.EaseInCubic: return x * x * x;
				case EaseType.EaseOutCubic: return 1 - (1 - x) * (1 - x) * (1 - x);
				case EaseType.EaseInSine: return 1 - (float)Math.Cos(x * Math.PI / 2);
				case EaseType.EaseOutBack:
					const float s = 1.70158f;
					float y = x - 1;
					return 1 + y * y * ((s + 1) * y + s);
				default: return 1 - (1 - x) * (1 - x);
			}
		}
	}

	/// <summary>Runs its parts (tweens and intervals) one after another; starts on Play.</summary>
	public class Sequence : ABSTweenComponent
	{
		readonly List<KeyValuePair<float, ABSTweenComponent>> parts = new List<KeyValuePair<float, ABSTweenComponent>>();
		float length;

		public Sequence() { }
		public Sequence(SequenceParms parms) { SetParms(parms); }

		public float Append(IHOTweenComponent twMember)
		{
			ABSTweenComponent t = (ABSTweenComponent)twMember;
			HOTween.Remove(t);
			parts.Add(new KeyValuePair<float, ABSTweenComponent>(length, t));
			length += t.TotalDuration;
			return length;
		}

		public float AppendInterval(float duration)
		{
			length += duration;
			return length;
		}

		public void Play() { HOTween.Add(this); }

		internal override float Duration { get { return length; } }

		internal override void Apply(float t)
		{
			foreach (KeyValuePair<float, ABSTweenComponent> p in parts)
			{
				if (p.Key > t)
					break;
				p.Value.ApplyAt(Math.Min(t - p.Key, p.Value.TotalDuration));
			}
		}
	}

	/// <summary>Settings shared by TweenParms and SequenceParms.</summary>
	public abstract class ABSTweenComponentParms
	{
		internal string id;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal TweenDelegate.TweenCallback onComplete;
		internal TweenDelegate.TweenCallbackWParms onCompleteWParms;
	}

	public class TweenParms : ABSTweenComponentParms
	{
		internal class PropInfo { public string name; public object endValue; public bool isRelative; }

		internal readonly List<PropInfo> props = new List<PropInfo>();
		internal EaseType ease = EaseType.EaseOutQuad;

		public TweenParms Prop(string p_propName, object p_endVal) { return Prop(p_propName, p_endVal, false); }
		public TweenParms Prop(string p_propName, object p_endVal, bool p_isRelative)
		{
			props.Add(new PropInfo { name = p_propName, endValue = p_endVal, isRelative = p_isRelative });
			return this;
		}
		public TweenParms Ease(EaseType p_easeType) { ease = p_easeType; return this; }
		public TweenParms Delay(float p_delay) { delay = p_delay; return this; }
		public TweenParms Loops(int p_loops, LoopType p_loopType) { loops = p_loops; loopType = p_loopType; return this; }
		/// <summary>A finished tween is always dropped: nothing here plays one again.</summary>
		public TweenParms AutoKill(bool p_active) { return this; }
		public TweenParms Id(string p_id) { id = p_id; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function) { onComplete = p_function; return this; }
	}

	public class SequenceParms : ABSTweenComponentParms
	{
		public SequenceParms Loops(int p_loops, LoopType p_loopType) { loops = p_loops; loopType = p_loopType; return this; }
		public SequenceParms AutoKill(bool p_active) { return this; }
		public SequenceParms Id(string p_id) { id = p_id; return this; }
		public SequenceParms OnComplete(TweenDelegate.TweenCallbackWParms p_function) { onCompleteWParms = p_function; return this; }
	}
}

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback();
		public delegate void TweenCallbackWParms(TweenEvent p_callbackData);
	}
}
