/// <summary>
/// The player's state of one research (Game.Researches, indexed by ResearchTypes.Type).
/// </summary>
public class Research
{
	public byte CurrentLevel { get; set; }

	// Nothing reads the level in progress, so it is not kept.
	public Research(byte currentLevel, byte levelInProgress)
	{
		CurrentLevel = currentLevel;
	}
}
