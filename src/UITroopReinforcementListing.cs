using UnityEngine;

/// <summary>
/// Holds the widgets for one troop row in a reinforcement list.
/// </summary>
public class UITroopReinforcementListing : MonoBehaviour
{
    public UISprite troopIcon;
    public UILabel troopName;
    public UILabel troopAmount;
    public UISprite background;
}
