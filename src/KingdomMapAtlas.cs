/// <summary>
/// Serializable atlas with distinct HD and SD kingdom map paths.
/// </summary>
[System.Serializable]
public class KingdomMapAtlas : Atlas{
	
	public KingdomMapAtlas()
	{
        HD = "Atlases/KingdomMapAtlas/HD/KingdomMapAtlas-HD";
        SD = "Atlases/KingdomMapAtlas/SD/KingdomMapAtlas-SD";
	}
}
