// Stand-in for Unity Analytics: only the result type that the game's usings name.
namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }
}
