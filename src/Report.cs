using SimpleJson;

/// <summary>
/// Base of the mail reports. Server JSON: {"id": int, "type": string, "createdAt": string, "details": {...}};
/// the subclasses read "details".
/// </summary>
public class Report
{
	public int Id { get; private set; }
	public string CreatedAt { get; private set; }

	public Report(JSONNode report)
	{
		Id = ConvertJson.ToInt32(report["id"]);
		CreatedAt = ConvertJson.ToString(report["createdAt"]);
	}
}
