using System;

/// <summary>
/// Keeps count of the player's marches: the castle's level sets how many may be out at once, and
/// every march or gathering timer takes one of them.
/// </summary>
public class MarchManager
{
	public static MarchManager Instance = new MarchManager();

	public int NrOfAvailableMarchesLeft
	{
		get
		{
			Building castle = Array.Find(GameManager.buildingTiles, building => building != null && building.Type == 1);
			int capacity = castle == null ? 0 : Game.Instance.Requirements.ConstructionRequirements.GetActiveMarchesCapacity(castle.Level);
			return capacity - Game.Instance.MarchTimers.Count - Game.Instance.GatheringTimers.Count;
		}
	}

	/// <summary>
	/// Forgets the running marches, before the game data is loaded again.
	/// </summary>
	public void ClearMarches()
	{
		Game.Instance.MarchTimers.Clear();
		Game.Instance.GatheringTimers.Clear();
	}
}
