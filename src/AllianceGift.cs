/// <summary>
/// A gift the player got from the alliance (Game.PlayerAllianceGifts); the game only counts them.
/// </summary>
public class AllianceGift
{
}
