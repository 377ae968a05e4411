/// <summary>
/// A battle's outcome from the local player's point of view.
/// </summary>
public enum BattleResult
{
	Win,
	Loss,
	Draw,
}
