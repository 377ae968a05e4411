using SimpleJson;

public class ItemResource : Item
{
    /// <summary>
    /// Resource type id of the pack (catalogue "type"), compared with the ids ItemsHandler is asked for.
    /// </summary>
    public int Type;

    public ItemResource(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Resource)
    {
        Type = ConvertJson.ToInt32(json["type"]);
    }
}
