using UnityEngine;

/// <summary>
/// A system message in the inbox list: its sender label and the message it shows.
/// </summary>
public class UISystemMessage : MonoBehaviour
{
	public UILabel sender;

	public Message ActiveMessage { get; set; }
}
