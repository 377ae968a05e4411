/// <summary>
/// Serializable atlas giving distinct HD and SD paths for rural buildings.
/// </summary>
[System.Serializable]
public class RuralBuildingsAtlas : Atlas {

    public RuralBuildingsAtlas()
    {
        HD = "Atlases/RuralBuildings/HD/RuralBuildingsAtlas-HD";
        SD = "Atlases/RuralBuildings/SD/RuralBuildingsAtlas-SD";
    }
}
