/// <summary>
/// Atlas that maps both qualities to the HD report cards atlas.
/// </summary>
public class ReportCardsAtlas : Atlas{

	public ReportCardsAtlas()
	{
		HD = "Atlases/Dynamic Atlases/ReportCards/HD/ReportCards-HD";
		SD = "Atlases/Dynamic Atlases/ReportCards/HD/ReportCards-HD";
	}
}
