/// <summary>
/// The player's state of one research (Game.Researches, indexed by ResearchTypes.Type).
/// </summary>
public class Research
{
	public byte CurrentLevel { get; set; }
	/// <summary>The level being researched now, or 0.</summary>
	public byte LevelInProgress { get; set; }

	public Research(byte currentLevel, byte levelInProgress)
	{
		CurrentLevel = currentLevel;
		LevelInProgress = levelInProgress;
	}
}
