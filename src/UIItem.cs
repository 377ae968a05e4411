using UnityEngine;

/// <summary>
/// One row of an item list; Item.SetItemForDisplay / SetItemForBuy fill it.
/// </summary>
public class UIItem : MonoBehaviour
{
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UILabel amountLabel;
	public UILabel priceLabel;
	public UISprite icon;
	public UIButton useButton;
	public UIButton buyButton;
}
