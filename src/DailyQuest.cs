/// <summary>
/// A daily quest offered to the player (GameManager.dailyQuests).
/// </summary>
public class DailyQuest
{
}
