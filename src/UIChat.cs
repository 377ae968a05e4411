using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The chat window: a tab per room (kingdom, alliance, language), each with a table of message
/// rows (UIChatMessage). The history of the room joined fills the active room's table, and live
/// messages of the active channel are added while the window is open.
/// </summary>
public class UIChat : MonoBehaviour
{
	[Serializable]
	public class ChatEntry
	{
		public UITable kingdomChatTable;
		public UITable allianceChatTable;
		public UITable languageChatTable;
		public UIChatMessage messagePrefab;
	}

	public ChatEntry chatEntry = new ChatEntry();
	public UIToggle kingdomChatToggle;
	public UIToggle allianceChatToggle;
	public UIToggle languageChatToggle;
	public UILabel allianceTabLabel;
	public UILabel languageChatInfo;

	public int unreadMessages;
	/// <summary>
	/// Messages added to the open room; the rows are named by it so the table keeps their order.
	/// </summary>
	public int messagesGoNumber;

	void OnEnable()
	{
		GameManager.UpdateChatMessage += OnChatMessage;
	}

	void OnDisable()
	{
		GameManager.UpdateChatMessage -= OnChatMessage;
	}

	private UITable ActiveTable
	{
		get
		{
			switch (Game.Instance.ActiveChatroom)
			{
				case Game.Chatroom.Alliance:
					return chatEntry.allianceChatTable;
				case Game.Chatroom.Language:
					return chatEntry.languageChatTable;
				default:
					return chatEntry.kingdomChatTable;
			}
		}
	}

	/// <summary>
	/// Shows a room's history in the active room's table, and ends the wait the room view started.
	/// </summary>
	public void OnChatHistory(List<ChatMessage> chatHistory)
	{
		ClearElements(ActiveTable);
		messagesGoNumber = 0;
		chatHistory.ForEach(AddMessage);
		ActiveTable.Reposition();
		GameManager.Instance.UnBlockUI();
	}

	private void OnChatMessage(ChatMessage chatMessage)
	{
		if (chatMessage.Channel == Game.Instance.ActiveChannelName)
		{
			AddMessage(chatMessage);
			ActiveTable.Reposition();
		}
	}

	private void AddMessage(ChatMessage chatMessage)
	{
		GameObject row = NGUITools.AddChild(ActiveTable.gameObject, chatEntry.messagePrefab.gameObject);
		row.name = messagesGoNumber.ToString("D5");
		row.GetComponent<UIChatMessage>().SetChatMessage(chatMessage);
		messagesGoNumber++;
	}

	public void ClearElements(UITable table)
	{
		Utils.ClearChildren(table.transform);
	}

	/// <summary>
	/// Lays the messages out and scrolls to the newest one.
	/// </summary>
	public void FixMessageAnchors(UITable table, UIScrollView scrollView)
	{
		table.Reposition();
		scrollView.SetDragAmount(0f, 1f, false);
	}
}
