/// <summary>
/// The player's VIP status (Game.VipState).
/// </summary>
public class VipState
{
	public int Level { get; private set; }
	public bool IsActive { get; private set; }
}
