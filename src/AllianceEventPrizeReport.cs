/*
 * Reads an alliance event prize report: once the base Report has parsed the shared fields, the
 * constructor takes the reward items, the rank and the scope from the report's "details" node.
 */
using SimpleJson;

public class AllianceEventPrizeReport : Report
{
    public JSONArray Rewards { get; private set; }
    public uint Rank { get; private set; }
    public bool IsTop10Prize { get; private set; }
    public bool IsKvk { get; private set; }

    public AllianceEventPrizeReport(JSONNode report)
        : base(report)
    {
        JSONNode details = (JSONNode)report.GetValue("details");

        // rewards
        this.Rewards = details.GetValue("items") as JSONArray;
        this.Rank = ConvertJson.ToUInt32(details.GetValue("rank"));
        // IsKvk is true only when a "scope" key exists and its value is exactly "kvk"; if the key
        // is missing, the result is false.
        this.IsKvk = details.ContainsKey("scope") && ConvertJson.ToString(details.GetValue("scope")) == "kvk";
        // The top-10 flag depends only on whether Rank differs from its default value.
        this.IsTop10Prize = !Rank.IsDefault();
    }
}
