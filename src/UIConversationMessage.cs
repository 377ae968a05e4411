using UnityEngine;

/// <summary>
/// One message of a mail conversation: sender, text and date; the player's own messages use
/// ownColor.
/// </summary>
public class UIConversationMessage : MonoBehaviour
{
	public UILabel sender;
	public UILabel body;
	public UILabel date;
	public Color ownColor = Color.green;

	public void Set(Message message, bool isOwnMessage)
	{
		sender.text = message.Sender;
		body.text = message.Body;
		date.text = message.Timestamp;
		sender.color = isOwnMessage ? ownColor : Color.white;
	}
}
