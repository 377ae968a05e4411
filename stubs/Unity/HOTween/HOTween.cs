// Stand-in for the HOTween tween library: a tween moves named fields or properties of an object to their end values
// over its duration in the engine's frame loop, then calls its OnComplete; a sequence plays its parts one by one.
using System;
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType { Linear, EaseInOutQuad, EaseInCubic, EaseOutCubic, EaseInSine, EaseOutBack }

	public enum LoopType { Restart, Yoyo }

	/// <summary>Handed to a sequence's OnComplete; carries nothing here.</summary>
	public class TweenEvent { }

	public static class HOTween
	{
		static readonly List<Motion> playing = new List<Motion>();

		static HOTween()
		{
			EngineLoop.AddUpdater(Step);
			EngineLoop.resetting += playing.Clear;
		}

		/// <summary>Nothing to set up: the frame loop plays the tweens.</summary>
		public static void Init() { }
		public static void Init(bool keep, bool countInName, bool preview) { }

		public static Motion To(object target, float duration, TweenParms settings)
		{
			Motion m = new PropertyTween(target, duration, settings);
			Start(m);
			return m;
		}

		public static Motion To(object target, float duration, string member, object to, bool relative, EaseType ease, float delay)
		{
			return To(target, duration, new TweenParms().Prop(member, to, relative).Ease(ease).Delay(delay));
		}

		/// <summary>Stops what plays under this id, as it stands.</summary>
		public static void Kill(string id)
		{
			playing.RemoveAll(m => m.id == id);
		}

		/// <summary>Sets what plays under this id to its end and calls its OnComplete.</summary>
		public static void Complete(string id)
		{
			foreach (Motion m in playing.FindAll(m => m.id == id))
				m.Advance(float.MaxValue);
		}

		internal static void Start(Motion m)
		{
			if (!playing.Contains(m))
				playing.Add(m);
		}

		internal static void Stop(Motion m) { playing.Remove(m); }

		static void Step(float deltaTime)
		{
			foreach (Motion m in playing.ToArray())
			{
				if (!playing.Contains(m))
					continue;
				try
				{
					m.Advance(deltaTime);
				}
				catch (Exception e)
				{
					playing.Remove(m);
					Debug.LogError(e.ToString());
				}
			}
		}
	}

	/// <summary>When a tween or sequence plays: its id, delay and loops, and what it calls at the end.</summary>
	class Timing
	{
		internal string id;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal Action done;
	}

	/// <summary>A tween or a sequence: waits its delay, plays its loops, then stops and calls its end.</summary>
	public abstract class Motion
	{
		internal readonly Timing timing;
		float elapsed;

		internal Motion(Timing timing) { this.timing = timing; }

		public string id { get { return timing.id; } set { timing.id = value; } }

		/// <summary>The length of one loop.</summary>
		internal abstract float Length { get; }

		/// <summary>Sets the targets as they stand at time t of one loop (0 to Length).</summary>
		internal abstract void Show(float t);

		internal float Total { get { return timing.delay + Length * Math.Max(timing.loops, 1); } }

		internal void Advance(float deltaTime)
		{
			elapsed = deltaTime == float.MaxValue ? float.MaxValue : elapsed + deltaTime;
			if (!ShowAt(elapsed))
				return;
			HOTween.Stop(this);
			if (timing.done != null)
				timing.done();
		}

		/// <summary>Sets the targets as they stand at time t after the start; true once it is over.</summary>
		internal bool ShowAt(float t)
		{
			t -= timing.delay;
			if (t < 0)
				return false;
			float d = Length;
			int loops = Math.Max(timing.loops, 1);
			if (d <= 0 || t >= d * loops)
			{
				Show(Backwards(loops - 1) ? 0 : d);
				return true;
			}
			int loop = (int)(t / d);
			float within = t - loop * d;
			Show(Backwards(loop) ? d - within : within);
			return false;
		}

		bool Backwards(int loop) { return timing.loopType == LoopType.Yoyo && loop % 2 == 1; }
	}

	class PropertyTween : Motion
	{
		readonly object target;
		readonly float duration;
		readonly TweenParms settings;
		object[] from;

		internal PropertyTween(object target, float duration, TweenParms settings) : base(settings.timing)
		{
			this.target = target;
			this.duration = duration;
			this.settings = settings;
		}

		internal override float Length { get { return duration; } }

		internal override void Show(float t)
		{
			List<TweenParms.Move> moves = settings.moves;
			if (from == null)
			{
				from = new object[moves.Count];
				for (int i = 0; i < moves.Count; i++)
					from[i] = Read(moves[i].member);
			}
			float f = Curve(settings.ease, duration <= 0 ? 1 : t / duration);
			for (int i = 0; i < moves.Count; i++)
			{
				// The callers move a scale by a relative amount.
				object to = moves[i].relative ? (Vector3)from[i] + (Vector3)moves[i].to : moves[i].to;
				Write(moves[i].member, Blend(from[i], to, f));
			}
		}

		object Read(string member)
		{
			PropertyInfo p = target.GetType().GetProperty(member);
			return p != null ? p.GetValue(target) : target.GetType().GetField(member).GetValue(target);
		}

		void Write(string member, object value)
		{
			PropertyInfo p = target.GetType().GetProperty(member);
			if (p != null)
				p.SetValue(target, value);
			else
				target.GetType().GetField(member).SetValue(target, value);
		}

		static object Blend(object from, object to, float f)
		{
			if (from is float)
				return (float)from + (Convert.ToSingle(to) - (float)from) * f;
			if (from is Vector3)
				return (Vector3)from + ((Vector3)to - (Vector3)from) * f;
			if (from is Color)
				return Color.Lerp((Color)from, (Color)to, f);
			// A rotation's end is given as Euler angles; each angle turns the short way round.
			Vector3 a = ((Quaternion)from).eulerAngles, b = (Vector3)to;
			return Quaternion.Euler(Turn(a.x, b.x, f), Turn(a.y, b.y, f), Turn(a.z, b.z, f));
		}

		static float Turn(float a, float b, float f) { return a + (((b - a) % 360 + 540) % 360 - 180) * f; }

		static float Curve(EaseType ease, float x)
		{
			switch (ease)
			{
				case EaseType.EaseInOutQuad: return x < 0.5f ? 2 * x * x : 1 - 2 * (1 - x) * (1 - x);
				case EaseType.EaseInCubic: return x * x * x;
				case EaseType.EaseOutCubic: return 1 - (1 - x) * (1 - x) * (1 - x);
				case EaseType.EaseInSine: return 1 - (float)Math.Cos(x * Math.PI / 2);
				case EaseType.EaseOutBack:
					// Overshoots the end a little before it settles.
					float y = x - 1;
					return 1 + y * y * (2.70158f * y + 1.70158f);
				default: return x;
			}
		}
	}

	/// <summary>Plays its parts (tweens and pauses) one after another, from Play on.</summary>
	public class Sequence : Motion
	{
		readonly List<KeyValuePair<float, Motion>> parts = new List<KeyValuePair<float, Motion>>();
		float length;

		public Sequence() : base(new Timing()) { }
		public Sequence(SequenceParms settings) : base(settings.timing) { }

		public void Append(Motion part)
		{
			HOTween.Stop(part);
			parts.Add(new KeyValuePair<float, Motion>(length, part));
			length += part.Total;
		}

		public void AppendInterval(float seconds) { length += seconds; }

		public void Play() { HOTween.Start(this); }

		internal override float Length { get { return length; } }

		internal override void Show(float t)
		{
			foreach (KeyValuePair<float, Motion> part in parts)
			{
				if (part.Key > t)
					break;
				part.Value.ShowAt(Math.Min(t - part.Key, part.Value.Total));
			}
		}
	}

	public class TweenParms
	{
		internal class Move { public string member; public object to; public bool relative; }

		internal readonly Timing timing = new Timing();
		internal readonly List<Move> moves = new List<Move>();
		internal EaseType ease = EaseType.Linear;

		public TweenParms Prop(string member, object to) { return Prop(member, to, false); }
		public TweenParms Prop(string member, object to, bool relative)
		{
			moves.Add(new Move { member = member, to = to, relative = relative });
			return this;
		}
		public TweenParms Ease(EaseType curve) { ease = curve; return this; }
		public TweenParms Delay(float seconds) { timing.delay = seconds; return this; }
		public TweenParms Loops(int count, LoopType kind) { timing.loops = count; timing.loopType = kind; return this; }
		/// <summary>A finished tween is always dropped here.</summary>
		public TweenParms AutoKill(bool drop) { return this; }
		public TweenParms Id(string name) { timing.id = name; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback then) { timing.done = () => then(); return this; }
	}

	public class SequenceParms
	{
		internal readonly Timing timing = new Timing();

		public SequenceParms Id(string name) { timing.id = name; return this; }
		public SequenceParms Loops(int count, LoopType kind) { timing.loops = count; timing.loopType = kind; return this; }
		public SequenceParms AutoKill(bool drop) { return this; }
		public SequenceParms OnComplete(Action<TweenEvent> then) { timing.done = () => then(new TweenEvent()); return this; }
	}
}

namespace Holoville.HOTween.Core
{
	public static class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}
