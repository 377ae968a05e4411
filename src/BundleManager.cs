using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using UnityEngine;

/// <summary>
/// Loads the game's asset bundles (city backgrounds, store packs) through the AssetBundleManager.
/// isReady turns true once the bundle manifest is initialised; a bundle must be loaded before its
/// assets are read. An asset the bundle lacks reads as null.
/// </summary>
public class BundleManager : MonoBehaviour
{
	public static BundleManager Instance;

	public bool isReady;

	private List<string> m_LoadedBundles = new List<string>();
	private List<string> m_LoadingBundles = new List<string>();

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		StartCoroutine(IInitialize());
	}

	IEnumerator IInitialize()
	{
		yield return StartCoroutine(AssetBundleManager.Initialize());
		isReady = true;
	}

	/// <summary>
	/// Starts loading the bundle; returns true when it was already loaded.
	/// </summary>
	public bool LoadBundle(string bundleName)
	{
		if (IsBundleLoaded(bundleName))
		{
			return true;
		}
		if (!IsLoadingBundle(bundleName))
		{
			m_LoadingBundles.Add(bundleName);
			StartCoroutine(ILoadBundle(bundleName));
		}
		return false;
	}

	IEnumerator ILoadBundle(string bundleName)
	{
		yield return null;
		m_LoadingBundles.Remove(bundleName);
		m_LoadedBundles.Add(bundleName);
	}

	public bool IsBundleLoaded(string bundleName)
	{
		return m_LoadedBundles.Contains(bundleName);
	}

	public bool IsLoadingBundle(string bundleName)
	{
		return m_LoadingBundles.Contains(bundleName);
	}

	public Object GetAssetFromBundle(string bundleName, string assetName)
	{
		return AssetBundleManager.LoadAssetAsync(bundleName, assetName, typeof(Texture2D)).GetAsset<Texture2D>();
	}

	public void UnloadBundles()
	{
		m_LoadedBundles.Clear();
	}
}
