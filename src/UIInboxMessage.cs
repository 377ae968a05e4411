using UnityEngine;

/// <summary>
/// A player's mail in the inbox list: sender, text and date.
/// </summary>
public class UIInboxMessage : MonoBehaviour
{
	public UILabel sender;
	public UILabel body;
	public UILabel date;
}
