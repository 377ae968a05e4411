/*
 * Holds a destination as an owner ID and a display name. It is filled from a castle cache entry,
 * from given values, or switched to mean the whole alliance.
 */
using UnityEngine;

public class DestinationUser
{
    public int ownerId;
    public string playerName = string.Empty;
    public bool isForAlliance;

    public DestinationUser()
    {
    }

    public DestinationUser(CastleCacheResource castleMapResource)
    {
        // The display name is the castle's alliance acronym placed directly before the owner's
        // name, with no separator.
        playerName = castleMapResource.AllianceAcronym + castleMapResource.OwnerName;
        ownerId = castleMapResource.OwnerID;
    }

    public DestinationUser(int ownerId, string playerName)
    {
        this.ownerId = ownerId;
        this.playerName = playerName;
    }

    public void SetToAlliance()
    {
        // An alliance destination uses owner ID 0 together with the localized alliance label, and
        // isForAlliance marks this case.
        ownerId = 0;
        playerName = I2.Loc.ScriptLocalization.Alliance;
        isForAlliance = true;
    }
}
