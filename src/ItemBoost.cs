using SimpleJson;

public class ItemBoost : Item
{
    /// <summary>
    /// The booster name is the catalogue category, one of the values of ItemsHandler.AvailableBoosts.
    /// </summary>
    public string BoostName { get { return m_Category; } }

    public ItemBoost(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
