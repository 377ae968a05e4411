/// <summary>
/// Serializable atlas pairing HD and SD paths for the second kingdom map atlas.
/// </summary>
[System.Serializable]
public class KingdomMapAtlas2 : Atlas
{

	public KingdomMapAtlas2()
	{
		HD = "Atlases/KingdomMapAtlas2/HD/KingdomMapAtlas2-HD";
		SD = "Atlases/KingdomMapAtlas2/SD/KingdomMapAtlas2-SD";
	}
}
