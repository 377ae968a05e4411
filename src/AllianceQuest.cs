/// <summary>
/// An alliance or VIP quest offered to the player (GameManager.allianceQuests, vipQuests).
/// </summary>
public class AllianceQuest
{
}
