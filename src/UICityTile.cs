using UnityEngine;

/// <summary>
/// One building tile of the city: shows the building placed on it (sprite and level), or the
/// empty plot.
/// </summary>
public class UICityTile : MonoBehaviour
{
	public UISprite buildingSprite;
	public UILabel levelLabel;

	public void SetBuilding(Building building)
	{
		buildingSprite.spriteName = "building_" + building.Type;
		levelLabel.text = building.Level.ToString();
		NGUITools.SetActive(levelLabel.gameObject, true);
	}

	public void SetTileEmpty()
	{
		buildingSprite.spriteName = "empty_tile";
		NGUITools.SetActive(levelLabel.gameObject, false);
	}

	// A tap selects the tile (GameManager.activeTileId), whose building the details windows show; the barracks
	// (type 10) opens the details window with its troop list.
	void OnClick()
	{
		GameManager.activeTileId = System.Array.IndexOf(GameManager.cityTiles, gameObject);
		Building building = GameManager.buildingTiles[GameManager.activeTileId];
		if (building != null && building.Type == 10)
		{
			UIWindow.Show(GameManager.Instance.uiWindows.buildingDetails, true);
			GameManager.Instance.uiScripts.uiBarracks.SetBarracks();
		}
	}
}
