/*
 * Builds a read-only record of one reinforcement from a JSON node, holding a player label, display
 * kingdom, coordinates, player id and troop count. The player id is negated when the coordinates
 * equal the war zone center.
 */
using UnityEngine;
using SimpleJson;

public class ActiveReinforcement
{
    public string PlayerName { get; private set; }
    public int PlayerID { get; private set; }
    public uint DisplayK { get; private set; }
    public uint DisplayX { get; private set; }
    public uint DisplayY { get; private set; }
    public uint Troops { get; private set; }

    public ActiveReinforcement(JSONNode data)
    {
        // The alliance acronym is wrapped in angle brackets and prefixed to the player name, e.g.
        // "AB" and "P1" give "<AB>P1".
        string allianceAcronym = '<' + ConvertJson.ToString(DictionaryExtensions.GetValue(data, "allianceAcronym")) + '>';
        PlayerName = allianceAcronym + ConvertJson.ToString(DictionaryExtensions.GetValue(data, "player"));
        int kid = ConvertJson.ToInt32(DictionaryExtensions.GetValue(data, "k"));
        // The raw "k" id is mapped to its display kingdom id before storing.
        DisplayK = (uint)(Game.Instance.Kingdoms.GetDisplayKingdomId(kid));
        DisplayX = ConvertJson.ToUInt32(DictionaryExtensions.GetValue(data, "x"));
        DisplayY = ConvertJson.ToUInt32(DictionaryExtensions.GetValue(data, "y"));
        PlayerID = ConvertJson.ToInt32(DictionaryExtensions.GetValue(data, "playerId"));
        Troops = ConvertJson.ToUInt32(DictionaryExtensions.GetValue(data, "troopCount"));
        Vector2 center = WarZone.GetCenterDisplayCoordinates();
        if (DisplayX == center.x && DisplayY == center.y)
        {
            // A reinforcement at the center keeps a negative id, e.g. 42 becomes -42.
            PlayerID *= -1;
        }
    }
}
