/// <summary>
/// Serializable atlas with separate HD and SD urban building atlas paths.
/// </summary>
[System.Serializable]
public class UrbanBuildingsAtlas : Atlas {

    public UrbanBuildingsAtlas()
    {
        HD = "Atlases/UrbanBuildings/HD/UrbanBuildingsAtlas-HD";
        SD = "Atlases/UrbanBuildings/SD/UrbanBuildingsAtlas-SD";
    }
}
