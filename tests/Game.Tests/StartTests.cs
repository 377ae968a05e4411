using System.Linq;
using Xunit;

public class StartTests
{
	[Fact]
	public void LoginBringsThePlayersDataIntoTheGame()
	{
		using (var session = new GameSession())
		{
			var player = session.Server.Players.Single(p => (int)p["id"] == Game.Instance.User.Id);
			Assert.Equal((string)player["name"], Game.Instance.User.Name);
			Assert.NotEmpty(session.Manager.troops);
		}
	}
}
