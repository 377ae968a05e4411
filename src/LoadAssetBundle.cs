/*
 * Loads a prefab from an asset bundle when the component starts and attaches it under a UI parent.
 * Start runs two coroutines one after the other. Initialize sets the bundle source, keeps this
 * object alive across scene loads and waits for the manager's setup. Only after that does
 * InstantiateGameObjectAsync request the asset, wait for it, parent and anchor the new object and
 * log how long it took.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;

public class LoadAssetBundle : MonoBehaviour
{
    public const string AssetBundlesOutputPath = "/AssetBundles/";

    /// <summary>
    /// assetBundleName and assetName are the values passed to the load in Start. parentObject must
    /// be set, because the loaded prefab is parented to it and its panel is anchored to it.
    /// </summary>
    [Header("Asset Bundle")]
    public string assetBundleName;
    public string assetName;

    [Header("Options")]
    public UIRect parentObject;

    IEnumerator Start()
    {
        yield return StartCoroutine(Initialize());
        yield return StartCoroutine(InstantiateGameObjectAsync(assetBundleName, assetName));
    }

    // Initialize the downloading url and AssetBundleManifest object.
    protected IEnumerator Initialize()
    {
        // Don't destroy this gameObject as we depend on it to run the loading script.
        DontDestroyOnLoad(gameObject);

        // The source location is set before AssetBundleManager.Initialize is called below.
        AssetBundleManager.SetSourceAssetBundleURL("https://assets.example/AssetBundles/");

        // Initialize asset bundle module
        var request = AssetBundleManager.Initialize();
        // A null request means there is nothing to wait for, so setup ends at once and the asset
        // load in Start begins.
        if (request != null)
            yield return StartCoroutine(request);
    }

    protected IEnumerator InstantiateGameObjectAsync(string assetBundleName, string assetName)
    {
        float startTime = Time.realtimeSinceStartup;

        // Load asset from assetBundle.
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(GameObject));
        // A null request ends the coroutine without creating anything and without writing the
        // timing log.
        if (request == null)
            yield break;
        yield return StartCoroutine(request);

        // Get the asset.
        GameObject prefab = request.GetAsset<GameObject>();

        if (prefab != null)
        {
            // The prefab is expected to carry a UIPanel. Anchoring it to the parent with all four
            // offsets at 0 makes it follow the parent's bounds.
            var newGameObject = NGUITools.AddChild(parentObject.cachedGameObject, prefab);
            var panel = newGameObject.GetComponent<UIPanel>();
            panel.SetAnchor(parentObject.cachedGameObject, 0, 0, 0, 0);
            panel.ResetAndUpdateAnchors();

            // For example, "Shop(Clone)" is renamed to "[ASSET BUNDLE] Shop".
            newGameObject.name = ("[ASSET BUNDLE] " + newGameObject.name).Replace("(Clone)", string.Empty);
        }

        // The time is measured with realtimeSinceStartup, so it covers the waits above whatever
        // the time scale is. If the asset was missing, the log line says it "was not loaded
        // successfully".
        float elapsedTime = Time.realtimeSinceStartup - startTime;
        Debug.Log("[AssetBundleManager] " + assetName + (prefab == null ? " was not" : " was") + " loaded successfully in " + elapsedTime + " seconds");
    }
}
