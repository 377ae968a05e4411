using SimpleJson;

/// <summary>
/// One rally member in a battle report. Server JSON: {"id": int, "name": string}.
/// </summary>
public class RallyMemberReport
{
	public uint ID { get; private set; }
	/// <summary>The side's alliance tag before the name, e.g. "&lt;ABC&gt;Bob".</summary>
	public string Name { get; private set; }

	public RallyMemberReport(JSONNode member, string allianceAcronym)
	{
		ID = ConvertJson.ToUInt32(member["id"]);
		Name = allianceAcronym + ConvertJson.ToString(member["name"]);
	}
}
