using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using Xunit;

// NGUI's buttons, grids and inputs as the barracks' train menu uses them (the input's limits: BarracksTests).
public class NguiTests
{
	// A new player with enough resources for 400 infantry (food 50, wood 50 each) under a training capacity of 1000.
	static GameSession Session()
	{
		return new GameSession(world =>
		{
			world["newPlayer"]["resources"] = JsonNode.Parse("{\"food\":20000,\"wood\":20000,\"iron\":8000,\"stone\":8000,\"silver\":3000}");
			world["catalogue"]["trainCapacity"] = 1000;
		});
	}

	static TrainTroopsDisplay OpenInfantryMenu(GameSession s)
	{
		UnityPlayer.Tap("City View - Scroll View/Tile 5");
		UnityPlayer.Tap("grid/Troop Tier: 1 Type: 1");
		s.Run(0.1f);
		return s.Manager.uiScripts.uiTrainTroopsMenu.troops;
	}

	[Fact]
	public void TroopRowsLineUpAndAClickOpensTheClickedTroopsMenu()
	{
		using (var s = Session())
		{
			var troops = OpenInfantryMenu(s);
			var rows = s.Manager.uiScripts.uiBarracks.grid.GetComponent<UIGrid>().GetChildList();
			Assert.Equal(s.Manager.troops.Select(t => "Troop Tier: " + t.Tier + " Type: " + t.Type), rows.Select(r => r.name));
			Assert.Equal(rows.Count, rows.Select(r => r.localPosition).Distinct().Count());

			var menu = s.Manager.uiScripts.uiTrainTroopsMenu.gameObject;
			var costs = troops.resourceGrid.GetComponent<UIGrid>();
			Assert.True(menu.activeSelf);
			Assert.Null(UIButton.current);
			Assert.Equal(s.Manager.troops[0].Name, troops.name.text);
			Assert.Equal(new[] { "food", "wood" }, costs.GetChildList().Select(r => r.name));
			Vector3 secondCell = costs.GetChildList()[1].localPosition;

			UnityPlayer.Tap("grid/Troop Tier: 1 Type: 3");
			Assert.False(menu.activeSelf);
			UnityPlayer.Tap("grid/Troop Tier: 1 Type: 3");
			Assert.True(menu.activeSelf);
			Assert.Equal(s.Manager.troops[2].Name, troops.name.text);
			Assert.Equal(new[] { "food", "iron" }, costs.GetChildList().Select(r => r.name));
			Assert.Equal(secondCell, costs.GetChildList()[1].localPosition);
		}
	}

	[Fact]
	public void SubmittedTroopCountMovesTheSliderAndTheTrainingTime()
	{
		using (var s = Session())
		{
			var troops = OpenInfantryMenu(s);
			UnityPlayer.Type("uiTrainTroopsMenu/amount 200");
			Assert.Equal(199f / 399, troops.amountSlider.value, 6);
			Assert.Equal("200", troops.amount.value);
			Assert.Equal(Utils.FormatTime(200 * s.Manager.troops[0].TimeNeededToTrain), troops.trainDuration.text);
			Assert.True(troops.trainButton.isEnabled);
		}
	}
}
