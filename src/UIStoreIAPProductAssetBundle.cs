using UnityEngine;

/// <summary>
/// A store pack shown from its asset bundle: title, description, price and art, a buy button and
/// a close button that takes the display down.
/// </summary>
public class UIStoreIAPProductAssetBundle : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel descriptionLabel;
	public UILabel priceLabel;
	public UITexture background;
	public UIButton buyButton;
	public UIButton closeButton;

	public void Set(IAPStoreProductAssetBundle storeProduct, Texture art)
	{
		titleLabel.text = storeProduct.SpecialTitleAssetBundle;
		descriptionLabel.text = storeProduct.SpecialTitleAssetBundleDescription;
		priceLabel.text = storeProduct.Price;
		background.mainTexture = art;
		EventDelegate.Set(buyButton.onClick, () => GameManager.Instance.BuyPackage(storeProduct));
		EventDelegate.Set(closeButton.onClick, Close);
	}

	public void Close()
	{
		UIWindow.Hide(GameManager.Instance.uiWindows.specialPackDisplay);
		NGUITools.Destroy(gameObject);
	}
}
