using UnityEngine;

/// <summary>
/// The mail compose view: who the message goes to (a player, or the whole alliance).
/// </summary>
public class UICompose : MonoBehaviour
{
	public UILabel destinationLabel;

	public DestinationUser Destination { get; private set; }

	public void SetDestination(DestinationUser destinationUser)
	{
		Destination = destinationUser;
		destinationLabel.text = destinationUser.playerName;
	}
}
