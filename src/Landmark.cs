/*
 * Describes one landmark in a kingdom: a localized name chosen by ID, plus two coordinate forms.
 * The raw x/y from JSON is kept for display, and a grid position is converted from it through
 * Game.Instance.Kingdoms.
 */
using UnityEngine;
using I2.Loc;

public struct Landmark
{
    public uint Kingdom { get; private set; }
    public uint ID { get; private set; }
    public Vector2 DisplayCoordinates { get; private set; }
    public Vector2 Coordinates { get; private set; }
    public string Name { get; private set; }

    /// <summary>
    /// Chaining to this() first initializes every field of the struct, which lets the constructor
    /// assign auto-properties that have private setters.
    /// </summary>
    public Landmark(uint kingdom, uint id, SimpleJson.JSONNode coordinates)
        : this()
    {
        Kingdom = kingdom;
        ID = id;
        Name = GetLandmarkName(id);
        int x = ConvertJson.ToInt32(coordinates.GetValue("x"));
        int y = ConvertJson.ToInt32(coordinates.GetValue("y"));
        DisplayCoordinates = new Vector2(x, y);
        Coordinates = Game.Instance.Kingdoms.GetGridPositionFromRealKingdom(x, y, (int)kingdom);
    }

    /// <summary>
    /// IDs 1 to 4 return localized landmark names. Every other ID returns an empty string.
    /// </summary>
    private string GetLandmarkName(uint id)
    {
        switch (id)
        {
            case 1: return ScriptLocalization.SherwoodForest;
            case 2: return ScriptLocalization.Camelot;
            case 3: return ScriptLocalization.Excalibur;
            case 4: return ScriptLocalization.Stonehenge;
            default: break;
        }
        return string.Empty;
    }
}
