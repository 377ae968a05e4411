using System.Collections.Generic;

public class CastleCacheResource : BuildingCacheResource
{
    /// <summary>
    /// Kingdom the castle comes from; 0 when the server sent none.
    /// </summary>
    public int FromKingdomId { get; set; }
    public bool HasShield { get; set; }
    public bool HasFire { get; set; }
    public bool HasSmoke { get; set; }

    /// <summary>
    /// Wonder titles the owner holds: kingdom id -> WonderTitleKind value.
    /// </summary>
    public Dictionary<int, int> TitleIds { get; set; }

    public CastleCacheResource()
    {
        TitleIds = new Dictionary<int, int>();
    }
}
