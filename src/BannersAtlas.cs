/// <summary>
/// Atlas whose HD and SD paths point at separate banner atlases.
/// </summary>
public class BannersAtlas : Atlas{

	public BannersAtlas()
	{
		HD = "Atlases/Dynamic Atlases/Banners/HD/Banners-HD";
        SD = "Atlases/Dynamic Atlases/Banners/SD/Banners-SD";
	}
}
