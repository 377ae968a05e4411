using System;
using SimpleJson;

public class ItemTeleport : Item
{
    public enum Type { Advanced, Beginner }

    public Type TeleportType;

    /// <summary>
    /// Catalogue "type" is "beginner" or "advanced"; anything else is an advanced teleport.
    /// </summary>
    public ItemTeleport(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
        Enum.TryParse(ConvertJson.ToString(json["type"]), true, out TeleportType);
    }
}
