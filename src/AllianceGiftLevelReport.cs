/*
 * Takes the alliance gift level from the report's "details" node after the base Report has parsed
 * the shared fields.
 */
using SimpleJson;

public class AllianceGiftLevelReport : Report
{
	public uint GiftLevel { get; private set; }

	public AllianceGiftLevelReport(JSONNode report)
		: base(report)
	{
		JSONNode details = (JSONNode)report.GetValue("details");
		GiftLevel = ConvertJson.ToUInt32(details.GetValue("level"));
	}
}
