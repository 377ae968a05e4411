using I2.Loc;
using UnityEngine;

/// <summary>
/// Full alliance chat view; enabling it makes the alliance the active room, loads its history and
/// clears the alliance tab's unread count.
/// </summary>
public class UIAllianceChat : MonoBehaviour
{
	public UITable messagesTable;

	private UIChat chatScript;
	private UIChatPreview chatPreviewScript;
	private UIScrollView messagesScrollView;

	private void Awake()
	{
		chatScript = GameManager.Instance.uiScripts.uiChat;
		chatPreviewScript = GameManager.Instance.uiScripts.uiChatPreview;
		messagesScrollView = GetComponent< UIScrollView >();
	}

	// Unity OnEnable method
	private void OnEnable()
	{
		chatScript.ClearElements( chatScript.chatEntry.allianceChatTable );

		chatScript.messagesGoNumber = 0;
		chatScript.unreadMessages = 0;
		chatScript.allianceTabLabel.text = ScriptLocalization.Alliance;

		GameManager.Instance.BlockUI();

		Game.Instance.ActiveChatroom = Game.Chatroom.Alliance;
		Game.Instance.ActiveChannelName = "alliance_" + Game.Instance.User.AllianceId;

		GameManager.Instance.uiScripts.uiChat.allianceChatToggle.optionCanBeNone = false;

		// Show alliance chat view
		chatPreviewScript.viewHolder.CenterOn( chatPreviewScript.allianceChatHolder.transform );

		// Get chat history
		if( ! Game.Instance.IsAllianceChatJoined )
		{
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
			GameManager.UpdateChatHistory += chatScript.OnChatHistory;
			GameManager.Instance.JoinChannel( Game.Instance.ActiveChannelName );
			Game.Instance.IsAllianceChatJoined = true;
		}
		else
		{
			chatScript.OnChatHistory( Game.Instance.AllianceChatHistory );
		}

		chatScript.FixMessageAnchors( messagesTable, messagesScrollView );
	}

	// Unity OnDisable method
	private void OnDisable()
	{
		GameManager.Instance.uiScripts.uiChat.allianceChatToggle.optionCanBeNone = true;

		if( ! Game.Instance.IsAllianceChatJoined )
		{
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
		}

		chatScript.ClearElements( chatScript.chatEntry.allianceChatTable );
	}
}
