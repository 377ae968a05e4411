using UnityEngine;

/// <summary>
/// One troop of the barracks list: count, name, picture, and the lock shown until its research is
/// done.
/// </summary>
public class UITroopButton : MonoBehaviour
{
	public UILabel troopAmount;
	public UILabel troopName;
	public UISprite troopIcon;
	public UISprite lockedSprite;
	public UISprite lockedBackgroundSprite;
	public bool isLocked;
}
