using UnityEngine;

/// <summary>
/// Pops a store pack that comes with its own asset bundle up in uiWindows.specialPackDisplay,
/// drawn with the bundle's art.
/// </summary>
public class UIPromoDisplay : MonoBehaviour
{
	public UIStoreIAPProductAssetBundle packPrefab;

	public void ShowPromoPack(string bundleName, IAPStoreProductAssetBundle storeProduct)
	{
		UIPanel display = GameManager.Instance.uiWindows.specialPackDisplay;
		Utils.ClearChildren(display.transform);
		UIStoreIAPProductAssetBundle pack = NGUITools.AddChild(display.gameObject, packPrefab.gameObject).GetComponent<UIStoreIAPProductAssetBundle>();
		pack.Set(storeProduct, BundleManager.Instance.GetAssetFromBundle(bundleName, bundleName) as Texture);
		UIWindow.Show(display, false);
	}
}
