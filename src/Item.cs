using SimpleJson;
using I2.Loc;

/// <summary>
/// One entry of the item catalogue (ItemsHandler.ItemDetails, id -> {category, ...}). The catalogue
/// entry gives "category", "orderIndex", "name" (title term), "description" (term), "icon" (sprite
/// name) and "quantity" (what one item gives: resources, seconds, gold, xp, ...); a subclass may
/// read "type". ItemsHandler fills Id, Amount, GoldCost and ItemKind after building the item.
/// </summary>
public class Item
{
    public string Id;
    public int Amount;
    public int GoldCost;
    public ItemKind ItemKind;
    public int OrderIndex;
    public int Quantity;
    public int blackMarketPreviousGoldCost;
    public bool blackMarketIsExclussive;

    protected string m_Category;
    private string m_Name;
    private string m_Description;
    private string m_Icon;

    public ItemsHandler.ItemCategory ItemCategory { get; private set; }

    public Item(JSONNode json, ItemsHandler.ItemCategory category)
    {
        ItemCategory = category;
        m_Category = ConvertJson.ToString(json["category"]);
        OrderIndex = ConvertJson.ToInt32(json["orderIndex"]);
        Quantity = ConvertJson.ToInt32(json["quantity"]);
        m_Name = ConvertJson.ToString(json["name"]);
        m_Description = ConvertJson.ToString(json["description"]);
        m_Icon = ConvertJson.ToString(json["icon"]);
    }

    public string GetTitle()
    {
        return ScriptLocalization.Get(m_Name);
    }

    public string GetIconSpriteName()
    {
        return m_Icon;
    }

    /// <summary>
    /// Shows an owned item: its count, and the use button only when it may be used from here.
    /// </summary>
    public void SetItemForDisplay(UIItem uiItem, bool canUse)
    {
        SetCommon(uiItem);
        uiItem.amountLabel.text = Utils.FormatNumber(Amount);
        NGUITools.SetActive(uiItem.useButton.gameObject, canUse);
        NGUITools.SetActive(uiItem.buyButton.gameObject, false);
    }

    /// <summary>
    /// Shows a shop item with its gold price and the buy button.
    /// </summary>
    public void SetItemForBuy(UIItem uiItem)
    {
        SetCommon(uiItem);
        uiItem.priceLabel.text = Utils.FormatNumber(GoldCost);
        NGUITools.SetActive(uiItem.useButton.gameObject, false);
        NGUITools.SetActive(uiItem.buyButton.gameObject, true);
    }

    private void SetCommon(UIItem uiItem)
    {
        uiItem.nameLabel.text = GetTitle();
        uiItem.descriptionLabel.text = ScriptLocalization.Get(m_Description);
        uiItem.icon.spriteName = m_Icon;
    }
}
