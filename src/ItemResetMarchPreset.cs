/*
 * Catalogue item read by the base constructor under the Special category.
 */
using SimpleJson;

public class ItemResetMarchPreset : Item
{
    public ItemResetMarchPreset(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
    }
}
