// Stand-in for Unity's player loop: lifecycle calls (Awake, OnEnable, Start, Update, LateUpdate, OnDisable,
// OnDestroy), coroutines, Invoke and deferred Destroy, driven frame by frame by the example or the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string method;
			public float time, rate;
		}

		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static int s_DeferDepth;
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> s_PendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Action<float>> s_Updaters = new List<Action<float>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();

		// Raised by Reset before the objects go, so plug-in stand-ins can drop their own state.
		public static event Action resetting;

		// Between these two calls new components wait; EndSceneLoad then runs Awake and OnEnable of each,
		// in creation order, as a loaded scene does.
		public static void BeginSceneLoad() { s_DeferDepth++; }

		public static void EndSceneLoad()
		{
			if (s_DeferDepth > 0) s_DeferDepth--;
			if (s_DeferDepth == 0)
				foreach (var b in s_Behaviours.ToArray()) Refresh(b);
		}

		// Per-frame hooks of plug-ins (tweens); called with the frame's deltaTime. They survive Reset.
		public static void AddUpdater(Action<float> updater) { s_Updaters.Add(updater); }

		public static void RemoveUpdater(Action<float> updater) { s_Updaters.Remove(updater); }

		/// <summary>
		/// Unity has no call like this. Here each call is one frame, running Start, Update, due
		/// Invokes, ready coroutines, the updaters, LateUpdate, due destroys and then end-of-frame
		/// coroutines, in that order.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.Advance(deltaTime);
			var behaviours = s_Behaviours.ToArray();
			foreach (var b in behaviours)
				if (!b.m_Started && b.m_OnEnableCalled && !b.m_Destroyed)
				{
					b.m_Started = true;
					CallLifecycle(b, "Start");
				}
			foreach (var b in behaviours)
				if (b.m_Started && b.m_OnEnableCalled && !b.m_Destroyed) CallLifecycle(b, "Update");
			RunInvokes();
			foreach (var c in s_Coroutines.ToArray())
				if (!c.m_Done && Ready(c)) Step(c);
			foreach (var u in s_Updaters.ToArray())
			{
				try { u(Time.deltaTime); }
				catch (Exception e) { Debug.LogError(e.ToString()); }
			}
			foreach (var b in behaviours)
				if (b.m_Started && b.m_OnEnableCalled && !b.m_Destroyed) CallLifecycle(b, "LateUpdate");
			foreach (var p in s_PendingDestroy.ToArray())
				if (p.Value <= Time.time)
				{
					s_PendingDestroy.Remove(p);
					Object.DestroyImmediate(p.Key);
				}
			foreach (var c in s_Coroutines.FindAll(c => c.m_Wait is WaitForEndOfFrame))
				if (!c.m_Done) Step(c);
		}

		// Destroys every object and clears the engine's static state (used between tests).
		public static void Reset()
		{
			if (resetting != null) resetting();
			s_DeferDepth = 0;
			foreach (var go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.transform.m_Parent == null) DestroyTree(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_PendingDestroy.Clear();
			Time.Reset();
			PlayerPrefs.Reset();
			Resources.Reset();
			Screen.Reset();
			Application.Reset();
			SceneManagement.SceneManager.Reset();
			Social.Reset();
		}

		/// <summary>
		/// Unity sends OnApplicationQuit itself before the player quits. Here it goes out only when
		/// this is called, and only to behaviours that have had Awake and are not destroyed.
		/// </summary>
		public static void SendApplicationQuit()
		{
			foreach (var b in s_Behaviours.ToArray())
				if (b.m_Awoken && !b.m_Destroyed) CallLifecycle(b, "OnApplicationQuit");
		}

		// Brings a behaviour's Awake/OnEnable/OnDisable state in line with its object's active state and enabled flag.
		internal static void Refresh(MonoBehaviour b)
		{
			if (s_DeferDepth > 0 || b.m_Destroyed || b.m_Dying) return;
			if (!b.gameObject.activeInHierarchy)
			{
				StopCoroutines(b, c => true);
				if (b.m_OnEnableCalled)
				{
					b.m_OnEnableCalled = false;
					CallLifecycle(b, "OnDisable");
				}
				return;
			}
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				CallLifecycle(b, "Awake");
				if (b.m_Destroyed || b.m_Dying) return;
			}
			bool on = b.m_Enabled && b.gameObject.activeInHierarchy;
			if (on && !b.m_OnEnableCalled)
			{
				b.m_OnEnableCalled = true;
				CallLifecycle(b, "OnEnable");
			}
			else if (!on && b.m_OnEnableCalled)
			{
				b.m_OnEnableCalled = false;
				CallLifecycle(b, "OnDisable");
			}
		}

		internal static void RefreshTree(GameObject go)
		{
			if (s_DeferDepth > 0) return;
			foreach (var c in go.m_Components.ToArray())
				if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
			foreach (var child in go.transform.m_Children.ToArray())
				RefreshTree(child.gameObject);
		}

		internal static void ScheduleDestroy(Object obj, float t) { s_PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		// OnDisable then OnDestroy of every behaviour in the tree, then the tree leaves the scene.
		internal static void DestroyTree(GameObject go)
		{
			var behaviours = go.GetComponentsInChildren<MonoBehaviour>(true);
			var transforms = go.GetComponentsInChildren<Transform>(true);
			foreach (var b in behaviours) Silence(b);
			foreach (var b in behaviours)
				if (b.m_OnEnableCalled)
				{
					b.m_OnEnableCalled = false;
					CallLifecycle(b, "OnDisable");
				}
			foreach (var b in behaviours)
				if (b.m_Awoken) CallLifecycle(b, "OnDestroy");
			if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
			foreach (var t in transforms)
			{
				t.gameObject.m_Destroyed = true;
				foreach (var c in t.gameObject.m_Components) c.m_Destroyed = true;
			}
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_Behaviours.RemoveAll(o => o.m_Destroyed);
		}

		internal static void DestroyComponent(Component c)
		{
			var b = c as MonoBehaviour;
			if (b != null)
			{
				Silence(b);
				if (b.m_OnEnableCalled)
				{
					b.m_OnEnableCalled = false;
					CallLifecycle(b, "OnDisable");
				}
				if (b.m_Awoken) CallLifecycle(b, "OnDestroy");
				s_Behaviours.Remove(b);
			}
			c.gameObject.m_Components.Remove(c);
			c.m_Destroyed = true;
		}

		static void Silence(MonoBehaviour b)
		{
			b.m_Dying = true;
			StopCoroutines(b, c => true);
			CancelInvoke(b, null);
		}

		// A parameterless (argc 0), one-argument (1) or either (-1) instance method, public or not, found by name.
		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			MethodInfo found;
			var key = (type, name, argc);
			if (s_Methods.TryGetValue(key, out found)) return found;
			for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int n = m.GetParameters().Length;
					if (m.Name == name && !m.IsGenericMethodDefinition && (argc < 0 ? n <= 1 : n == argc)) { found = m; break; }
				}
			s_Methods[key] = found;
			return found;
		}

		// Invokes a method of a behaviour; an exception is logged with its stack and the loop goes on.
		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
			catch (Exception e) { Debug.LogError(e.ToString()); }
			return null;
		}

		static void CallLifecycle(MonoBehaviour b, string name)
		{
			var m = FindMethod(b.GetType(), name, 0);
			if (m == null) return;
			var result = Call(b, m, null) as IEnumerator;
			if (result != null) StartCoroutine(b, result, name);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.m_Dying || owner.m_Destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_Owner = owner, m_MethodName = name };
			c.m_Stack.Add(routine);
			s_Coroutines.Add(c);
			Step(c);
			return c;
		}

		// Runs the coroutine up to its next yield; a nested IEnumerator runs inside it until it ends.
		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				var top = c.m_Stack[c.m_Stack.Count - 1];
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Debug.LogError(e.ToString());
					Finish(c);
					return;
				}
				if (c.m_Done) return;
				if (!moved)
				{
					c.m_Stack.RemoveAt(c.m_Stack.Count - 1);
					if (c.m_Stack.Count == 0) Finish(c);
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator)
				{
					c.m_Stack.Add((IEnumerator)y);
					continue;
				}
				if (y is Coroutine && ((Coroutine)y).m_Done) continue;
				c.m_Wait = y;
				c.m_Frame = Time.frameCount;
				if (y is WaitForSeconds) c.m_ResumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
				return;
			}
		}

		static bool Ready(Coroutine c)
		{
			var y = c.m_Wait;
			if (y is Coroutine) return ((Coroutine)y).m_Done;
			if (y is WaitForEndOfFrame || c.m_Frame >= Time.frameCount) return false;
			return !(y is WaitForSeconds) || Time.time >= c.m_ResumeTime;
		}

		// Ends a coroutine and resumes at once the coroutines that waited for it.
		static void Finish(Coroutine c)
		{
			c.m_Done = true;
			s_Coroutines.Remove(c);
			foreach (var w in s_Coroutines.ToArray())
				if (w.m_Wait == c && !w.m_Done) Step(w);
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
		{
			foreach (var c in s_Coroutines.ToArray())
				if (c.m_Owner == (object)owner && match(c))
				{
					c.m_Done = true;
					s_Coroutines.Remove(c);
				}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			s_Invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(e => e.owner == (object)owner && (method == null || e.method == method));
		}

		static void RunInvokes()
		{
			foreach (var e in s_Invokes.ToArray())
			{
				if (e.time > Time.time || !s_Invokes.Contains(e)) continue;
				if (e.rate > 0f) e.time += e.rate;
				else s_Invokes.Remove(e);
				var m = FindMethod(e.owner.GetType(), e.method, 0);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
					s_Invokes.Remove(e);
				}
				else Call(e.owner, m, null);
			}
		}
	}
}
