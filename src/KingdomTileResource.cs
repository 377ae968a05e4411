using System.Linq;
using UnityEngine;
using I2.Loc;

/// <summary>
/// The visuals of one world-map tile: its sprite and the labels and markers drawn over it.
/// KingdomGridHandler.SetTile picks the sprite and the tile type.
/// </summary>
public class KingdomTileResource : MonoBehaviour
{
    public TileType _tileType;
    public UISprite sprite;
    public UISprite highlightSprite;
    public UISprite landmarkFXOverlay;
    public TweenAlpha landmarkFXOverlayTween;
    public UILabel descriptiveLabel;
    public UILabel levelLabel;
    public UILabel wonderTitleLabel;
    public UISprite gatherIndicator;
    public GameObject shield;
    public GameObject wonderShield;
    public GameObject fire;
    public GameObject smoke;
    public GameObject wonderFX;

    /// <summary>
    /// Landmark whose area of influence covers this tile; null outside every area.
    /// </summary>
    public uint? LandmarkAreaID;

    // A tap makes the tile the target of the next march.
    void OnClick()
    {
        GameManager.Instance.activeKingdomTile = this as WorldTile;
    }

    public void SetDescriptiveLabel(bool show, string text)
    {
        NGUITools.SetActive(descriptiveLabel.gameObject, show);
        descriptiveLabel.text = text;
        descriptiveLabel.color = Color.white;
    }

    public void SetDescriptiveLabelColor(Color color)
    {
        descriptiveLabel.color = color;
    }

    public void SetLevelLabel(bool show, string text)
    {
        NGUITools.SetActive(levelLabel.gameObject, show);
        levelLabel.text = text;
    }

    public void SetMonster(bool show, int type, string name, int level)
    {
        SetDescriptiveLabel(show, name);
        SetLevelLabel(show, level.ToString());
    }

    public void SetShield(bool show)
    {
        NGUITools.SetActive(shield, show);
    }

    public void SetWonderShield(bool show)
    {
        NGUITools.SetActive(wonderShield, show);
    }

    public void SetFire(bool show)
    {
        NGUITools.SetActive(fire, show);
    }

    public void SetSmoke(bool show)
    {
        NGUITools.SetActive(smoke, show);
    }

    /// <summary>
    /// Shows the owner's wonder titles (localization terms), one a line; null hides the label.
    /// </summary>
    public void SetWonderTitle(string[] titleTerms)
    {
        NGUITools.SetActive(wonderTitleLabel.gameObject, titleTerms != null);
        wonderTitleLabel.text = titleTerms == null ? string.Empty : string.Join("\n", titleTerms.Select(x => ScriptLocalization.Get(x)));
    }

    /// <summary>
    /// Marks a tile being gathered: green for the player's own march, cyan for an ally's, red otherwise.
    /// </summary>
    public void SetGatherIndicator(bool show, bool isOwnAlliance, bool isOwn)
    {
        NGUITools.SetActive(gatherIndicator.gameObject, show);
        gatherIndicator.color = isOwn ? Color.green : (isOwnAlliance ? Color.cyan : Color.red);
    }

    public void SetLandmarkFXOff()
    {
        landmarkFXOverlayTween.enabled = false;
        NGUITools.SetActive(landmarkFXOverlay.gameObject, false);
    }

    public void SetWonderFXOff()
    {
        NGUITools.SetActive(wonderFX, false);
    }
}
