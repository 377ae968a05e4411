// Stand-in for the AssetBundleManager helper: bundles are folders of files on this machine; an asset found there
// loads as a blank placeholder (a new GameObject named after it out of the scene, carrying the components its .prefab file
// names as a Resources prefab does, or a blank texture).
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace AssetBundles
{
	public abstract class AssetBundleLoadOperation : IEnumerator
	{
		public object Current { get { return null; } }
		public bool MoveNext() { return !IsDone(); }
		public void Reset() { }
		public abstract bool IsDone();
	}

	/// <summary>Loading the bundle manifest: nothing to fetch, done at once.</summary>
	public class AssetBundleLoadManifestOperation : AssetBundleLoadOperation
	{
		public override bool IsDone() { return true; }
	}

	public class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
	{
		readonly UnityEngine.Object asset;

		internal AssetBundleLoadAssetOperation(UnityEngine.Object asset) { this.asset = asset; }

		public override bool IsDone() { return true; }

		public T GetAsset<T>() where T : UnityEngine.Object { return asset as T; }
	}

	public static class AssetBundleManager
	{
		/// <summary>Bundles are read from Resources.Root/AssetBundles, one sub-folder per bundle; the URL is not used.</summary>
		public static void SetSourceAssetBundleURL(string absolutePath) { }

		public static AssetBundleLoadManifestOperation Initialize()
		{
			return new AssetBundleLoadManifestOperation();
		}

		public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
		{
			string folder = Path.Combine(Resources.Root, "AssetBundles", assetBundleName);
			bool found = Directory.Exists(folder) && (File.Exists(Path.Combine(folder, assetName)) || Directory.GetFiles(folder, assetName + ".*").Length > 0);
			if (!found)
			{
				Debug.LogError("There is no asset with name \"" + assetName + "\" in " + assetBundleName);
				return new AssetBundleLoadAssetOperation(null);
			}
			UnityEngine.Object asset = null;
			if (type == typeof(GameObject))
			{
				string prefab = Path.Combine(folder, assetName + ".prefab");
				asset = Resources.LoadPrefab(assetName, File.Exists(prefab) ? File.ReadAllLines(prefab) : new string[0]);
			}
			else if (type == typeof(Texture2D) || type == typeof(Texture))
			{
				asset = new Texture2D(2, 2) { name = assetName };
			}
			return new AssetBundleLoadAssetOperation(asset);
		}
	}
}
