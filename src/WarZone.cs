using UnityEngine;

/// <summary>
/// The war zone around the wonder, at the centre of each kingdom.
/// </summary>
public static class WarZone
{
	/// <summary>
	/// The wonder's position inside its kingdom; the same for every kingdom.
	/// </summary>
	public static Vector2 GetCenterDisplayCoordinates()
	{
		int center = Game.Instance.Kingdoms.Size / 2;
		return new Vector2(center, center);
	}

	public static Vector2 GetCenterGridCoordinates(int realKingdomId)
	{
		Vector2 center = GetCenterDisplayCoordinates();
		return Game.Instance.Kingdoms.GetGridPositionFromRealKingdom((int)center.x, (int)center.y, realKingdomId);
	}
}
