using System.Collections.Generic;
using SimpleJson;
using UnityEngine;

/// <summary>
/// The logged-in player. Server JSON:
/// {"id": int, "name": string, "avatar": int, "power": int, "countryCode": string,
///  "allianceId": int (0 none), "allianceAcronym": string, "allianceRank": int, "neverBeenInAlliance": bool,
///  "k": int (real kingdom the castle is in), "ok": int (home real kingdom when away, else 0),
///  "x": int, "y": int (castle position inside its kingdom), "wonderTitles": {"realKingdomId": WonderTitleKind id}}.
/// X/Y are the castle's position on the whole world grid.
/// </summary>
public class User
{
	public enum AvatarType
	{
		Avatar1 = 1,
		Avatar2 = 2,
		Avatar3 = 3,
		Avatar4 = 4,
		Avatar5 = 5,
		Avatar6 = 6,
		Avatar7 = 7,
		Avatar8 = 8,
	}

	public int Id { get; private set; }
	public string Name { get; set; }
	public AvatarType Avatar { get; set; }
	public int Power { get; set; }
	public string CountryCode { get; set; }
	public int AllianceId { get; set; }
	public string AllianceAcronym { get; set; }
	public int AllianceRank { get; set; }
	public bool NeverBeenInAlliance { get; set; }
	public int KingdomId { get; set; }
	public int OriginalKingdomId { get; set; }
	public Vector2 DisplayCoordinates { get; set; }
	public Dictionary<int, int> MyWonderTitles { get; private set; }

	public User()
	{
		Name = string.Empty;
		Avatar = AvatarType.Avatar1;
		CountryCode = string.Empty;
		AllianceAcronym = string.Empty;
		NeverBeenInAlliance = true;
		MyWonderTitles = new Dictionary<int, int>();
	}

	public User(JSONNode json)
		: this()
	{
		Id = ConvertJson.ToInt32(json["id"]);
		Name = ConvertJson.ToString(json["name"]);
		if (ConvertJson.ToInt32(json["avatar"]) != 0)
		{
			Avatar = (AvatarType)ConvertJson.ToInt32(json["avatar"]);
		}
		Power = ConvertJson.ToInt32(json["power"]);
		CountryCode = ConvertJson.ToString(json["countryCode"]);
		AllianceId = ConvertJson.ToInt32(json["allianceId"]);
		AllianceAcronym = ConvertJson.ToString(json["allianceAcronym"]);
		AllianceRank = ConvertJson.ToInt32(json["allianceRank"]);
		NeverBeenInAlliance = ConvertJson.ToBoolean(json["neverBeenInAlliance"]);
		KingdomId = ConvertJson.ToInt32(json["k"]);
		OriginalKingdomId = ConvertJson.ToInt32(json["ok"]);
		DisplayCoordinates = new Vector2(ConvertJson.ToInt32(json["x"]), ConvertJson.ToInt32(json["y"]));
		foreach (KeyValuePair<string, JSONNode> title in json["wonderTitles"].NodesWithKeys)
		{
			MyWonderTitles[ConvertJson.ToInt32(title.Key)] = ConvertJson.ToInt32(title.Value);
		}
	}

	public bool IsInAlliance
	{
		get { return AllianceId != 0; }
	}

	public int X
	{
		get { return (int)Game.Instance.Kingdoms.GetGridPositionFromRealKingdom((int)DisplayCoordinates.x, (int)DisplayCoordinates.y, KingdomId).x; }
	}

	public int Y
	{
		get { return (int)Game.Instance.Kingdoms.GetGridPositionFromRealKingdom((int)DisplayCoordinates.x, (int)DisplayCoordinates.y, KingdomId).y; }
	}

	public int DisplayKingdomId
	{
		get { return Game.Instance.Kingdoms.GetDisplayKingdomId(KingdomId); }
	}

	/// <summary>
	/// The display id of the home kingdom while the castle is away (e.g. in KvK), else of the kingdom
	/// it is in.
	/// </summary>
	public int MyOrOriginalDisplayKingdom
	{
		get { return Game.Instance.Kingdoms.GetDisplayKingdomId(OriginalKingdomId != 0 ? OriginalKingdomId : KingdomId); }
	}
}
