using UnityEngine;

/// <summary>
/// The kingdom map is followed in square cells of cellSize tiles: the client subscribes to the
/// cells in view and the server pushes the changes of those cells only.
/// </summary>
public static class CellSubscriptionManager
{
	public static int cellSize = 10;

	public static Vector2 GridToCell(Vector2 gridPosition)
	{
		return GridToCell(gridPosition.x, gridPosition.y);
	}

	public static Vector2 GridToCell(float x, float y)
	{
		return new Vector2(Mathf.Floor(x / cellSize), Mathf.Floor(y / cellSize));
	}

	/// <summary>
	/// The server's id of a cell, "x_y".
	/// </summary>
	public static string GetCellId(Vector2 cell)
	{
		return (int)cell.x + "_" + (int)cell.y;
	}
}
