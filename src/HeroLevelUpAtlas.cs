/// <summary>
/// Atlas with separate HD and SD paths for the hero level-up art.
/// </summary>
public class HeroLevelUpAtlas : Atlas {

    public HeroLevelUpAtlas()
	{
        HD = "Atlases/Dynamic Atlases/Heros/Hero Level Up/HD/HeroLevelUpAtlas-HD";
        SD = "Atlases/Dynamic Atlases/Heros/Hero Level Up/SD/HeroLevelUpAtlas-SD";
	}
}
