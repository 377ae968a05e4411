/// <summary>
/// Atlas that uses the same HD building scaffold path for both qualities.
/// </summary>
public class BuildingScaffoldAtlas : Atlas{

	public BuildingScaffoldAtlas()
	{
        SD = HD = "Atlases/Dynamic Atlases/Building Scaffold/HD/BuildingScaffold-HD";
	}
}
