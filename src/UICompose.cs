using UnityEngine;

/// <summary>
/// The mail compose view: shows who the message goes to (a player, or the whole alliance).
/// </summary>
public class UICompose : MonoBehaviour
{
	public UILabel destinationLabel;

	public void SetDestination(DestinationUser destinationUser)
	{
		destinationLabel.text = destinationUser.playerName;
	}
}
