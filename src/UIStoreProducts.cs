using UnityEngine;

/// <summary>
/// The store's pack list: a row (pack title, price, time left of a timed offer) per available
/// pack of Game.InAppPurchaseStoreItems; clicking a row buys that pack. The list is drawn again
/// when it shows and when a pack's availability changes.
/// </summary>
public class UIStoreProducts : MonoBehaviour
{
	public UIGrid grid;
	/// <summary>
	/// Row template with a UIButton on its root.
	/// </summary>
	public UIDetailRow productPrefab;

	void OnEnable()
	{
		IAPStoreProduct.offerStatusChanged += OnOfferStatusChanged;
		UpdateView();
	}

	void OnDisable()
	{
		IAPStoreProduct.offerStatusChanged -= OnOfferStatusChanged;
	}

	void OnOfferStatusChanged(string productId)
	{
		UpdateView();
	}

	public void UpdateView()
	{
		Utils.ClearChildren(grid.transform);
		foreach (IAPStoreProduct product in Game.Instance.InAppPurchaseStoreItems)
		{
			if (!product.IsAvailable)
			{
				continue;
			}
			UIDetailRow row = NGUITools.AddChild(grid.gameObject, productPrefab.gameObject).GetComponent<UIDetailRow>();
			row.name = product.ProductId;
			row.leftValue.text = string.IsNullOrEmpty(product.SpecialTitle) ? product.PackName : product.SpecialTitle;
			row.rightValues[0].text = product.Price;
			row.rightValues[1].text = product.HasTimer ? Utils.FormatTime(product.TimeLeft) : string.Empty;
			IAPStoreProduct pack = product;
			EventDelegate.Add(row.GetComponent<UIButton>().onClick, () => GameManager.Instance.BuyPackage(pack));
		}
		grid.Reposition();
	}
}
