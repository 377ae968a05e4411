// Stand-in for Unity's Object: base of engine objects; a destroyed object compares equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		int m_Id = ++s_NextId;
		internal bool m_Destroyed;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other)
		{
			if (other != null && !(other is Object)) return false;
			return this == (Object)other;
		}

		public override int GetHashCode() { return m_Id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		// Destroy takes effect at the end of the frame (or after t seconds), as in Unity.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj)) EngineLoop.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj)) obj.DestroyNow();
		}

		internal virtual void DestroyNow() { m_Destroyed = true; }

		/// <summary>
		/// This does nothing here, while in Unity it keeps the object from being destroyed when a
		/// new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { }

		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }

		// The active objects and the enabled components on them, in creation order.
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in EngineLoop.s_Objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (var c in go.m_Components)
					if (type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled)) found.Add(c);
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }

		// Copies a GameObject tree (or the tree of a component) the way Unity copies a prefab: new objects and
		// components, serialized fields copied, references into the copied tree pointed at the copies.
		// Awake/OnEnable of the copies run once everything is copied.
		static Object Clone(Object original, Transform parent)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (srcGo == null)
			{
				var copy = (Object)original.MemberwiseClone();
				copy.m_Id = ++s_NextId;
				copy.m_Name = original.m_Name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var pairs = new List<KeyValuePair<Component, Component>>();
			// The copy stays inactive while it is filled, then takes the original's active state.
			var root = CloneTree(srcGo, parent, map, pairs, true);
			root.name = srcGo.name + "(Clone)";
			foreach (var p in pairs) CopySerialized(p.Key, p.Value, map);
			root.SetActive(srcGo.m_ActiveSelf);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs, bool isRoot)
		{
			var go = new GameObject(src.name);
			go.m_ActiveSelf = src.m_ActiveSelf && !isRoot;
			go.tag = src.tag;
			go.layer = src.layer;
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.m_Components.ToArray())
			{
				if (c is Transform) continue;
				var nc = go.AddComponent(c.GetType());
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (var child in src.transform.m_Children.ToArray())
				CloneTree(child.gameObject, go.transform, map, pairs, false);
			return go;
		}

		static void CopySerialized(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour) ((Behaviour)dst).m_Enabled = ((Behaviour)src).m_Enabled;
			for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				CopyFields(t, src, dst, map, 0, !(src is MonoBehaviour));
		}

		// Serialized fields: public or [SerializeField], not [NonSerialized]; every field of a built-in component.
		static void CopyFields(Type t, object src, object dst, Dictionary<Object, Object> map, int depth, bool all)
		{
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
				if (!all && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				object v;
				if (CopyValue(f.FieldType, f.GetValue(src), map, depth, out v)) f.SetValue(dst, v);
			}
		}

		// Unity serializes engine objects, values, strings, [Serializable] classes (not .NET's own) and arrays/lists of those.
		static bool IsSerializable(Type type)
		{
			// Any value type passes here, as do lists of lists and arrays of arrays. Unity skips
			// custom structs without [Serializable] and does not serialize such nested
			// collections.
			if (type.IsArray) return IsSerializable(type.GetElementType());
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(type.GetGenericArguments()[0]);
			return typeof(Object).IsAssignableFrom(type) || type.IsValueType || type == typeof(string)
				|| (type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly);
		}

		// Returns false for values Unity does not serialize (delegates, dictionaries, ...).
		static bool CopyValue(Type type, object value, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			Object mapped;
			// Deeper values are left out past depth 7, so the copy keeps its own value there,
			// while Unity's serializer allows nesting to depth 10.
			if (depth > 7 || !IsSerializable(type)) return false;
			// A null field of a [Serializable] class type stays null in the copy here, while
			// Unity's serializer gives the copy a new instance instead.
			if (value == null || type.IsValueType || type == typeof(string)) return true;
			if (value is Object)
			{
				if (map.TryGetValue((Object)value, out mapped)) result = mapped;
				return true;
			}
			if (type.IsArray)
			{
				var a = (Array)value;
				var na = Array.CreateInstance(type.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e;
					if (CopyValue(type.GetElementType(), a.GetValue(i), map, depth + 1, out e)) na.SetValue(e, i);
				}
				result = na;
				return true;
			}
			if (type.IsGenericType)
			{
				var et = type.GetGenericArguments()[0];
				var nl = (IList)Activator.CreateInstance(type);
				foreach (var item in (IList)value)
				{
					object e;
					nl.Add(CopyValue(et, item, map, depth + 1, out e) ? e : null);
				}
				result = nl;
				return true;
			}
			// The copy takes the value's runtime type, while Unity serializes such a field by its
			// declared type, so a derived instance comes back as the base type.
			var copy = value.GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(value.GetType(), true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(value.GetType());
			for (var t = value.GetType(); t != null && t != typeof(object); t = t.BaseType)
				CopyFields(t, value, copy, map, depth + 1, false);
			result = copy;
			return true;
		}
	}
}
