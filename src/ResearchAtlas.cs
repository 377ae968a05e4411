/// <summary>
/// Serializable atlas with separate HD and SD research atlas paths.
/// </summary>
[System.Serializable]
public class ResearchAtlas : Atlas{
	
	public ResearchAtlas()
	{
        HD = "Atlases/Research/HD/ResearchAtlas-HD";
        SD = "Atlases/Research/SD/ResearchAtlas-SD";
	}
}
