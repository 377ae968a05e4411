using System;
using SimpleJson;

public class ItemRefreshQuests : Item
{
    public enum Type { Daily, Alliance, Vip }

    public Type QuestType;

    /// <summary>
    /// Catalogue "type" names the quest list the item refreshes: "daily", "alliance" or "vip".
    /// </summary>
    public ItemRefreshQuests(JSONNode json)
        : base(json, ItemsHandler.ItemCategory.Special)
    {
        Enum.TryParse(ConvertJson.ToString(json["type"]), true, out QuestType);
    }
}
