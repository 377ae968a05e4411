using UnityEngine;

/// <summary>
/// The store's pack list: a row (pack name, price) per available pack of
/// Game.InAppPurchaseStoreItems; clicking a row buys that pack.
/// </summary>
public class UIStoreProducts : MonoBehaviour
{
	public UIGrid grid;
	/// <summary>
	/// Row template with a UIButton on its root.
	/// </summary>
	public UIDetailRow productPrefab;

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
			row.leftValue.text = product.PackName;
			row.rightValues[0].text = product.Price;
			IAPStoreProduct pack = product;
			EventDelegate.Add(row.GetComponent<UIButton>().onClick, () => GameManager.Instance.BuyPackage(pack));
		}
		grid.Reposition();
	}
}
