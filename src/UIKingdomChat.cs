/*
 * Kingdom tab of the full chat. On enable it clears the tab's table, marks kingdom as the active
 * room, centers the preview on the kingdom room and loads history. The first time, it joins the
 * channel and routes history events to UIChat.OnChatHistory; after that it replays the stored
 * kingdom history directly.
 */
using UnityEngine;

public class UIKingdomChat : MonoBehaviour
{
	public UITable messagesTable;
	
	private UIChat chatScript;
	private UIChatPreview chatPreviewScript;
	private UIScrollView messagesScrollView;
	
	private void Awake()
	{
		// Cached once in Awake from GameManager's shared UI scripts.
		chatScript = GameManager.Instance.uiScripts.uiChat;
		chatPreviewScript = GameManager.Instance.uiScripts.uiChatPreview;
		messagesScrollView = GetComponent< UIScrollView >();
	}

	// Unity OnEnable method
	private void OnEnable()
	{
		chatScript.ClearElements( chatScript.chatEntry.kingdomChatTable );
		
		// Reset along with the table so the message count starts from zero for this tab.
		chatScript.messagesGoNumber = 0;
		
		GameManager.Instance.BlockUI();
		
		Game.Instance.ActiveChatroom = Game.Chatroom.Kingdom;
		Game.Instance.ActiveChannelName = "kingdomChannel";
		
		// Stops the kingdom toggle from being switched off while this tab is shown; OnDisable
		// allows it again.
		GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.optionCanBeNone = false;
		
		// Show kingdom chat view
		chatPreviewScript.viewHolder.CenterOn( chatPreviewScript.kingdomChatHolder.transform );
		
		// Get chat history
		if( ! Game.Instance.IsKingdomChatJoined)
		{
			// Removing before adding keeps exactly one subscription, even if the handler was
			// already attached.
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
			GameManager.UpdateChatHistory += chatScript.OnChatHistory;
			GameManager.Instance.JoinChannel( Game.Instance.ActiveChannelName );

			// Marked as joined right after the request, before any history arrives.
			Game.Instance.IsKingdomChatJoined = true;
		}
		else
		{
			// Already joined, so the stored history is rendered without a new request.
			chatScript.OnChatHistory( Game.Instance.KingdomChatHistory );
		}

		chatScript.FixMessageAnchors( messagesTable, messagesScrollView );
	}
	
	// Unity OnDisable method
	private void OnDisable()
	{
		GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.optionCanBeNone = true;
		
		if( ! Game.Instance.IsKingdomChatJoined )
		{
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
		}
		
		chatScript.ClearElements( chatScript.chatEntry.kingdomChatTable );
	}
}
