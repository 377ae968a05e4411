using SimpleJson;

/// <summary>
/// One rally member in a battle report. Server JSON: {"id": int, "name": string}.
/// </summary>
public class RallyMemberReport
{
	public uint ID { get; private set; }

	// Nothing reads the member's name, so neither it nor the side's alliance tag is kept.
	public RallyMemberReport(JSONNode member, string allianceAcronym)
	{
		ID = ConvertJson.ToUInt32(member["id"]);
	}
}
