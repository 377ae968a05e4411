/// <summary>
/// Serializable atlas whose SD and HD paths both name the HD equipment atlas.
/// </summary>
[System.Serializable]
public class HeroEquipmentAtlas : Atlas{

    public HeroEquipmentAtlas()
    {
        HD = "Atlases/HeroEquipment/HD/HeroEquipmentAtlas-HD";
        SD = "Atlases/HeroEquipment/HD/HeroEquipmentAtlas-HD";
    }
}
