using SimpleJson;

/// <summary>
/// A trainable troop kind (GameManager.troops). Type 1 infantry, 2 ranged, 3 cavalry, 4 siege.
/// Server JSON: {"tier": int, "type": int, "upkeep": int (food per hour), "speed": number (tiles per
/// minute), "load": int (resources one troop carries), "trainTime": number (seconds for one troop),
/// "resources": {"food"|"wood"|"iron"|"stone"|"silver": int (cost of one troop)}}.
/// </summary>
public class Troop
{
	private static readonly string[] TypeTerms = { string.Empty, "InfantryTroops", "RangedTroops", "CavalryTroops", "SiegeTroops" };

	public uint Tier { get; private set; }
	public uint Type { get; private set; }
	public uint Upkeep { get; private set; }
	public float RealSpeed { get; private set; }
	public uint Load { get; private set; }
	public float TimeNeededToTrain { get; private set; }
	public JSONNode ResourcesNeededToTrain { get; private set; }

	public Troop(JSONNode json)
	{
		Tier = ConvertJson.ToUInt32(json["tier"]);
		Type = ConvertJson.ToUInt32(json["type"]);
		Upkeep = ConvertJson.ToUInt32(json["upkeep"]);
		RealSpeed = ConvertJson.ToFloat(json["speed"]);
		Load = ConvertJson.ToUInt32(json["load"]);
		TimeNeededToTrain = ConvertJson.ToFloat(json["trainTime"]);
		ResourcesNeededToTrain = json["resources"];
	}

	/// <summary>For example "InfantryTroopsTier2".</summary>
	public string Name
	{
		get { return I2.Loc.ScriptLocalization.Get(TypeTerms[Type] + "Tier" + Tier); }
	}

	public string TypeName
	{
		get { return I2.Loc.ScriptLocalization.Get(TypeTerms[Type]); }
	}
}
