using System;

/// <summary>
/// The game's connection settings, held by GameManager.gameSettings. The example and the tests
/// set them (for example from "--server host:port").
/// </summary>
[Serializable]
public class AoLEnvironment
{
	public string masterServerAddress = "127.0.0.1";
	public int masterServerPort = 7001;
}
