// Stand-in for Unity's GameObject: a named node of the scene holding components, with active state and lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		Transform m_Transform;

		/// <summary>
		/// Any string is kept as a tag here, while Unity throws when a tag that is not defined in
		/// its tag list is set.
		/// </summary>
		public string tag = "Untagged";
		/// <summary>
		/// Any int is kept here, while Unity accepts only layers 0 to 31 and logs an error for any
		/// other value.
		/// </summary>
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			EngineLoop.s_Objects.Add(this);
			m_Transform = (Transform)AddComponent(typeof(Transform));
			foreach (var t in components) AddComponent(t);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return m_Transform; } }

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && !m_Destroyed && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			EngineLoop.RefreshTree(this);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!req.m_Type0.IsAbstract && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour)
			{
				EngineLoop.s_Behaviours.Add((MonoBehaviour)c);
				EngineLoop.Refresh((MonoBehaviour)c);
			}
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (var c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		// By the type's name.
		public Component GetComponent(string type)
		{
			foreach (var c in m_Components)
				if (!c.m_Destroyed && c.GetType().Name == type) return c;
			return null;
		}

		public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }

		public Component[] GetComponents(Type type)
		{
			var list = new List<Component>();
			foreach (var c in m_Components)
				if (!c.m_Destroyed && type.IsInstanceOfType(c)) list.Add(c);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			var all = GetComponentsInChildren(type, includeInactive);
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
		}

		// Depth first, this object first; inactive objects are skipped unless includeInactive.
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var list = new List<Component>();
			CollectInChildren(type, includeInactive, list);
			return list.ToArray();
		}

		void CollectInChildren(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !activeInHierarchy) return;
			list.AddRange(GetComponents(type));
			foreach (var child in m_Transform.m_Children)
				child.gameObject.CollectInChildren(type, includeInactive, list);
		}

		// Calls the named method on every MonoBehaviour of this object (not sent to inactive objects).
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var c in m_Components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.m_Destroyed) continue;
				var m = EngineLoop.FindMethod(b.GetType(), methodName, -1);
				if (m == null) continue;
				received = true;
				EngineLoop.Call(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Finds an active object by name, or by a "Parent/Child" path (a leading '/' anchors it at a root).
		public static GameObject Find(string name)
		{
			var parts = name.Trim('/').Split('/');
			foreach (var go in EngineLoop.s_Objects.ToArray())
			{
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				var t = go.m_Transform;
				int i = parts.Length - 2;
				for (; i >= 0; i--)
				{
					t = t.m_Parent;
					if (t == null || t.name != parts[i]) break;
				}
				if (i < 0 && (!name.StartsWith("/") || t.m_Parent == null)) return go;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined just finds nothing here, while Unity throws for a tag that is
		/// not in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineLoop.s_Objects.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}

		internal override void DestroyNow()
		{
			if (m_Destroyed) return;
			EngineLoop.DestroyTree(this);
		}
	}
}
