/// <summary>
/// A march coming towards the player (GameManager.PlayerIncomingMarches).
/// </summary>
public class IncomingMarch
{
}
