using SimpleJson;

/// <summary>
/// Base of the mail reports. Server JSON: {"id": int, "type": string, "createdAt": string, "details": {...}};
/// the subclasses read "details".
/// </summary>
public class Report
{
	// Nothing reads a report's id or date, so the base keeps nothing.
	public Report(JSONNode report)
	{
	}
}
