/*
 * Sets up one map tile for whatever occupies it: terrain, a monster, a wonder, a castle, a gather
 * point or an active gathering. Each setup sets the sprite through KingdomGridHandler.SetTile,
 * then the labels and effects, and stores the matching cache entry in cacheResource. Every Set
 * call replaces the previous entry, so the tile shows only the most recent one. The tile also
 * keeps its own grid position, which the castle path uses to find a kingdom when the entry carries
 * none. It also offers tinting, a repeating highlight tween and the landmark influence overlay.
 */
using UnityEngine;
using Holoville.HOTween;
using I2.Loc;
using System.Linq;

public class WorldTile : KingdomTileResource
{
    /// <summary>
    /// Holds the entry from the most recent Set call. Terrain tiles get a new MapCacheResource
    /// built from their grid position and cell.
    /// </summary>
    public MapCacheResource cacheResource;
    /// <summary>
    /// Written only by SetGridPosition. SetCastleResource reads it back to resolve the kingdom when
    /// FromKingdomId is 0.
    /// </summary>
    [SerializeField]
    private Vector2 _coordinates;

    public void SetupAsInactiveKingdom(bool otherKingdomFlag)
    {
        // true tints the tile with the shared gray otherKingdomTintColor (0.4, 0.4, 0.4), and
        // false restores white.
        if (otherKingdomFlag)
            TintTile(otherKingdomTintColor);
        else
            TintTile(Color.white);
    }

    public void SetGridPosition(Vector2 tilePos)
    {
        _coordinates = tilePos;
    }

    public Vector2 GetGridPosition()
    {
        return _coordinates;
    }

    public void SetTerrainTile(Vector2 gridPosition, TileSpriteType tileSpriteType)
    {
        // Landmark and wonder effects are switched off first, because the tile may have shown one
        // of them before it became plain terrain.
        SetLandmarkFXOff();
        SetWonderFXOff();
        KingdomGridHandler.SetTile(gridPosition, this, tileSpriteType);
        // The cell is worked out from the same grid position, so the cache entry and the tile
        // always agree on location.
        cacheResource = 
            new MapCacheResource(gridPosition, CellSubscriptionManager.GridToCell(gridPosition));
    }

    public void SetMonsterResource(MonsterCacheResource mapCachedResource)
    {
        KingdomGridHandler.SetTile(mapCachedResource.GridPosition, this, TileSpriteType.Monster);
        SetMonster(true, mapCachedResource.Type, mapCachedResource.Name, mapCachedResource.Level);
        cacheResource = mapCachedResource;
    }

    public void SetWonderResource(WonderCacheResource mapCachedResource)
    {
        KingdomGridHandler.SetTile(mapCachedResource.GridPosition, this, TileSpriteType.Wonder1);
        // The wonder shield is shown only while the status is Protected.
        SetWonderShield(mapCachedResource.Status == WonderCacheResource.WonderStatus.Protected);
		// With no king, the label shows the localized "not occupied" text. Otherwise it shows the
		// king's name, a newline, and then the acronym joined to the alliance name.
		SetDescriptiveLabel(true, string.IsNullOrEmpty(mapCachedResource.KingName) ? ScriptLocalization.WonderNotOccupied : mapCachedResource.KingName + "\n" + mapCachedResource.AllianceAcronym + mapCachedResource.AllianceName);
        cacheResource = mapCachedResource;
    }

    public void SetCastleResource(CastleCacheResource mapCachedResource)
    {
        // The thresholds pick the castle sprite from the level. For example, level 3 gives
        // Castle1, 12 gives Castle3, 20 gives Castle5, 21 gives Castle6 and 25 gives Castle7.
        // Every branch overwrites the starting value.
        var spriteToSet = TileSpriteType.Castle1;
        if (mapCachedResource.Level < 5)
            spriteToSet = TileSpriteType.Castle1;
        else if (mapCachedResource.Level < 10)
            spriteToSet = TileSpriteType.Castle2;
        else if (mapCachedResource.Level < 15)
            spriteToSet = TileSpriteType.Castle3;
        else if (mapCachedResource.Level < 20)
            spriteToSet = TileSpriteType.Castle4;
        else if (mapCachedResource.Level < 21)
            spriteToSet = TileSpriteType.Castle5;
        else if (mapCachedResource.Level < 22)
            spriteToSet = TileSpriteType.Castle6;
        else
            spriteToSet = TileSpriteType.Castle7;

        // A FromKingdomId of 0 is treated as unset. The fallback uses this tile's stored grid
        // position, so SetGridPosition should already have been called.
        var fkid = mapCachedResource.FromKingdomId != 0 ? mapCachedResource.FromKingdomId : Game.Instance.Kingdoms.GetRealKingdomId(GetGridPosition());

        // Whether the castle is the local player's is decided by matching owner names, not IDs.
        bool isLocalPlayerCastle = mapCachedResource.OwnerName == Game.Instance.User.Name;
        bool isOther = KvKGameEvent.IsOutlander(fkid);

        // The suffix is added only when the kingdom takes part in KvK. For example, display
        // kingdom 12 gives " #[12]". Otherwise the suffix is empty.
        string kingdomId = KvKGameEvent.IsInvolvedInKvK(fkid) ? " #[" + Game.Instance.Kingdoms.GetDisplayKingdomId(fkid) + "]" : string.Empty;

        // The outlander flag is passed to SetTile alongside the chosen castle sprite.
        KingdomGridHandler.SetTile(mapCachedResource.GridPosition, this, spriteToSet, isOther);
        SetDescriptiveLabel(true, string.Format("{0}{1}{2}", mapCachedResource.AllianceAcronym, mapCachedResource.OwnerName, kingdomId));
        SetLevelLabel(true, mapCachedResource.Level.ToString());
        SetShield(mapCachedResource.HasShield);
        SetFire(mapCachedResource.HasFire);
        SetSmoke(mapCachedResource.HasSmoke);

        // Each title entry's Value is cast to WonderTitleKind and prefixed with "the". An empty
        // title collection passes null instead of an empty array.
        SetWonderTitle(mapCachedResource.TitleIds.Count == 0 ? null : mapCachedResource.TitleIds.Select(x => "the" + ((WonderTitleKind)x.Value).ToString()).ToArray());

        cacheResource = mapCachedResource;

        // set color
        if (isLocalPlayerCastle)
        {
            // Colors are checked in priority order. The user's own castle is green. Then a castle
            // of the same alliance is cyan, but only while the user is in an alliance. Then an
            // outlander is red. Any other castle gets no color call here.
            SetDescriptiveLabelColor(Color.green);
        }
        else if (mapCachedResource.AllianceID == Game.Instance.User.AllianceId && Game.Instance.User.IsInAlliance)
        {
            SetDescriptiveLabelColor(Color.cyan);
        }
        else if (isOther)
        {
            SetDescriptiveLabelColor(Color.red);
        }
    }

    public void SetGatherPointResource(GatherPointCacheResource mapCachedResource)
    {
        var tileSpriteType = TileSpriteType.None;
        // Each resource type maps to the sprite of the same name. Unlisted types keep
        // TileSpriteType.None.
        switch (mapCachedResource.MapResourceType)
        {
            case MapCacheResource.ResourceType.Stone:
                tileSpriteType = TileSpriteType.Stone;
                break;
            case MapCacheResource.ResourceType.Food:
                tileSpriteType = TileSpriteType.Food;
                break;
            case MapCacheResource.ResourceType.Iron:
                tileSpriteType = TileSpriteType.Iron;
                break;
            case MapCacheResource.ResourceType.Silver:
                tileSpriteType = TileSpriteType.Silver;
                break;
            case MapCacheResource.ResourceType.Wood:
                tileSpriteType = TileSpriteType.Wood;
                break;
            case MapCacheResource.ResourceType.GoldKvK:
                tileSpriteType = TileSpriteType.GoldKvK;
                break;
            default:
                break;
        }

        KingdomGridHandler.SetTile(mapCachedResource.GridPosition, this, tileSpriteType);
        SetLevelLabel(true, mapCachedResource.Level.ToString());
        cacheResource = mapCachedResource;
    }

    public void SetGatheringResource(GatheringCacheResource mapCachedResource)
    {
        var tileSpriteType = TileSpriteType.None;
        // This mirrors the mapping in SetGatherPointResource, so the two switches must be changed
        // together.
        switch (mapCachedResource.MapResourceType)
        {
            case MapCacheResource.ResourceType.Stone:
                tileSpriteType = TileSpriteType.Stone;
                break;
            case MapCacheResource.ResourceType.Food:
                tileSpriteType = TileSpriteType.Food;
                break;
            case MapCacheResource.ResourceType.Iron:
                tileSpriteType = TileSpriteType.Iron;
                break;
            case MapCacheResource.ResourceType.Silver:
                tileSpriteType = TileSpriteType.Silver;
                break;
            case MapCacheResource.ResourceType.Wood:
                tileSpriteType = TileSpriteType.Wood;
                break;
            case MapCacheResource.ResourceType.GoldKvK:
                tileSpriteType = TileSpriteType.GoldKvK;
                break;
            default:
                break;
        }

        KingdomGridHandler.SetTile(mapCachedResource.GridPosition, this, tileSpriteType);
        SetLevelLabel(true, mapCachedResource.Level.ToString());
        cacheResource = mapCachedResource;

        var isOwnAlliance = false;
        // The nonzero check stops two players who both have AllianceId 0 from counting as the same
        // alliance.
        if (mapCachedResource.UserAllianceId == Game.Instance.User.AllianceId && Game.Instance.User.AllianceId != 0)
        {
            isOwnAlliance = true;
        }

        // The indicator receives two flags: whether the gatherer is in the user's alliance, and
        // whether the gatherer is the user.
        SetGatherIndicator(true, isOwnAlliance, mapCachedResource.OwnerID == Game.Instance.User.Id);
    }

    public virtual void HighlightTile(int nrOfTimes)
    {
        // Wonder tiles pulse the alpha of highlightSprite, and all other tiles pulse the color of
        // sprite.
        if (_tileType == TileType.Wonder)
        {
            // Completing any earlier "TileShine" tween first means the value captured as the
            // return target is the resting value, not one caught in the middle of a pulse.
            HOTween.Complete("TileShine");
            var sequence = new Sequence();
            // Each repetition is 0.3 s out and 0.3 s back. For example, nrOfTimes 3 runs for 1.8
            // s, and 0 plays an empty sequence.
            for (int i = 0; i < nrOfTimes; i++)
            {
                sequence.Append(HOTween.To(highlightSprite, 0.3f, new TweenParms().Prop("alpha", 0.5f)));
                sequence.Append(
                    HOTween.To(highlightSprite, 0.3f, new TweenParms().Prop("alpha", highlightSprite.alpha)));
            }
            sequence.id = "TileShine";
            sequence.Play();
        }
        else
        {
            HOTween.Complete("TileShine");
            var sequence = new Sequence();
            for (int i = 0; i < nrOfTimes; i++)
            {
                // The pulse goes to a cyan-like color (0, 224/255, 240/255) and back to the
                // sprite's color as captured when the sequence was built.
                sequence.Append(HOTween.To(sprite, 0.3f, new TweenParms().Prop("color", new Color(0, 224 / 255f, 240 / 255f, 1))));
                sequence.Append(
                    HOTween.To(sprite, 0.3f, new TweenParms().Prop("color", sprite.color)));
            }
            sequence.id = "TileShine";
            sequence.Play();
        }
    }

    public void TintTile(Color color)
    {
        sprite.color = color;
    }

    public void HighlightLandmarkInfluence(TileSpriteType tileSpriteType, uint? landmarkID = null)
    {
        // Only the four Landmark sprite types count as landmark tiles.
        bool isLandmarkType = tileSpriteType == TileSpriteType.Landmark1 ||
                              tileSpriteType == TileSpriteType.Landmark2 ||
                              tileSpriteType == TileSpriteType.Landmark3 ||
                              tileSpriteType == TileSpriteType.Landmark4;

        // None hides the overlay and clears LandmarkAreaID.
        if (tileSpriteType == TileSpriteType.None)
        {
            landmarkFXOverlay.cachedGameObject.SetActive(false);
            LandmarkAreaID = null;
        }
        else if (!isLandmarkType)
        {
            // A tile inside an area that is not itself a landmark starts the overlay at alpha 0
            // and records the area ID. Landmark tiles are left unchanged.
            landmarkFXOverlay.alpha = 0;
            LandmarkAreaID = landmarkID;
            // A random start delay between 0.1 and 0.9 seconds staggers the overlay tween across
            // tiles.
            landmarkFXOverlayTween.delay = Random.Range(0.1f, 0.9f);
            landmarkFXOverlay.cachedGameObject.SetActive(true);
            landmarkFXOverlayTween.enabled = true;
        }
    }

    /// <summary>
    /// This static value is shared by every tile, so changing it affects all later calls to
    /// SetupAsInactiveKingdom.
    /// </summary>
    public static Color otherKingdomTintColor = new Color(0.4f, 0.4f, 0.4f);
}
