/// <summary>
/// What a battle report's fight was about; the names equal the server's "targetType" strings.
/// </summary>
public enum ReportTargetType
{
	Player,
	Gathering,
	Wonder,
}
