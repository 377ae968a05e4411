/// <summary>
/// Serializable atlas that loads the HD game atlas for both qualities.
/// </summary>
[System.Serializable]
public class GameAtlas : Atlas{

	public GameAtlas()
	{
		HD = "Atlases/Game/HD/GameAtlas-HD";
		SD = "Atlases/Game/HD/GameAtlas-HD";
	}
}
