/*
 * Builds a knight from a JSON node and an ID given separately. It copies position, name, bonus,
 * duration, cost and availability, and chooses the avatar and full-image sprite names from the
 * position slot. Hire state, availability and expiry have public setters so other code can change
 * them after construction.
 */
using UnityEngine;
using System;

public class Knight
{
	public uint ID { get; private set; }
	public uint Position { get; private set; }
    public string Name { get; private set; }
	public uint BonusType { get; private set; }
	public float BonusValue { get; private set; }
	public uint Duration { get; private set; }
	public uint Cost { get; private set; }
    /// <summary>
    /// IsHired always starts false, whatever the data says. Only code outside this class can mark a
    /// knight as hired.
    /// </summary>
    public bool IsHired { get; set; }
    public bool IsAvailable { get; set; }
    /// <summary>
    /// The constructor never sets ExpireTime, so it keeps default(DateTime) until some caller
    /// assigns it.
    /// </summary>
    public DateTime ExpireTime { get; set; }
    public string Avatar { get; private set; }
    public string Image { get; private set; }

    public Knight(uint id, SimpleJson.JSONNode data)
    {
        ID = id;
        Position = ConvertJson.ToUInt32(data.GetValue("position"));
        IsHired = false;
        IsAvailable = ConvertJson.ToBoolean(data.GetValue("available"));
        Name = ConvertJson.ToString(data.GetValue("name"));
        BonusType = ConvertJson.ToUInt32(data.GetValue("bonusType"));
        BonusValue = ConvertJson.ToFloat(data.GetValue("bonusValue"));
        Duration = ConvertJson.ToUInt32(data.GetValue("duration"));
        Cost = ConvertJson.ToUInt32(data.GetValue("cost"));
        // The position is read from the data again for each sprite lookup, so both sprites come
        // from the same value as Position.
        Avatar = GetPortraitSprite(ConvertJson.ToUInt32(data.GetValue("position")));
        Image = GetImageSprite(ConvertJson.ToUInt32(data.GetValue("position")));
    }

    /// <summary>
    /// Maps position slots 1 to 3 to avatar sprite names. Any other position gives an empty string.
    /// </summary>
    private string GetPortraitSprite(uint position)
    {
        string sprite = string.Empty;

        switch (position)
        {
            case 1: sprite = "mercenary_robin_hood_avatar"; break;
            case 2: sprite = "mercenary_king_arthur_avatar"; break;
            case 3: sprite = "mercenary_joan_of_arc_avatar"; break;
        }

        return sprite;
    }

    /// <summary>
    /// Uses the same slots as GetPortraitSprite, but for full images. Unknown positions give an
    /// empty string, so a new slot has to be added to both switches.
    /// </summary>
    private string GetImageSprite(uint position)
    {
        string sprite = string.Empty;

        switch (position)
        {
            case 1: sprite = "mercenary_robin_hood"; break;
            case 2: sprite = "mercenary_king_arthur"; break;
            case 3: sprite = "mercenary_joana_of_arc"; break;
        }

        return sprite;
    }
}
