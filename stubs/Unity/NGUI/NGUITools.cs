// Stand-in for NGUI's NGUITools: helpers to activate, add, find and destroy UI objects.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static void SetActiveChildren(GameObject go, bool state)
	{
		if (go == null) return;
		foreach (Transform child in go.transform) child.gameObject.SetActive(state);
	}

	// A new empty child at the parent's origin, on the parent's layer.
	public static GameObject AddChild(GameObject parent)
	{
		var go = new GameObject();
		Attach(go, parent);
		return go;
	}

	// A copy of the prefab made a child of the parent, placed at its origin.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = parent != null ? Object.Instantiate(prefab, parent.transform) : Object.Instantiate(prefab);
		Attach(go, parent);
		return go;
	}

	static void Attach(GameObject go, GameObject parent)
	{
		if (parent == null) return;
		Transform t = go.transform;
		if (t.parent != parent.transform) t.SetParent(parent.transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		return go == null ? null : FindInParents<T>(go.transform);
	}

	public static T FindInParents<T>(Transform trans) where T : Component
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	// A game object is switched off and leaves its parent at once (so the parent's child count drops now); it is
	// destroyed at the end of the frame.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		var go = obj as GameObject;
		if (go != null)
		{
			go.SetActive(false);
			go.transform.SetParent(null, false);
		}
		Object.Destroy(obj);
	}
}
