/*
 * Language tab of the full chat. On enable it clears the tab's table, shows the language info
 * tooltip, marks language as the active room with the selected language channel, centers the
 * preview on the language room and loads history. The first time, it joins the channel and routes
 * history events to UIChat.OnChatHistory; later enables replay the stored language history.
 */
using UnityEngine;
using I2.Loc;

public class UILanguageChat : MonoBehaviour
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
		chatScript.ClearElements( chatScript.chatEntry.languageChatTable );
		
		chatScript.messagesGoNumber = 0;

		// The channel name comes from SelectedLanguageChat, while the tooltip below uses
		// ActiveLanguageChat.
		string languageChatroom = Game.Instance.SelectedLanguageChat;

		// Replaces {LANGUAGE} in the tooltip with the ActiveLanguageChat value and shows the
		// tooltip's parent panel.
		chatScript.languageChatInfo.text = ScriptLocalization.ChatLanguageTabTooltip.Replace("{LANGUAGE}", Game.Instance.ActiveLanguageChat);
		chatScript.languageChatInfo.transform.parent.gameObject.SetActive( true );
		
		GameManager.Instance.BlockUI();
		
		Game.Instance.ActiveChatroom = Game.Chatroom.Language;
		Game.Instance.ActiveChannelName = languageChatroom;
		
		// Stops the language toggle from being switched off while this tab is shown; OnDisable
		// allows it again.
		GameManager.Instance.uiScripts.uiChat.languageChatToggle.optionCanBeNone = false;
		
		// Show language chat view
		chatPreviewScript.viewHolder.CenterOn( chatPreviewScript.languageChatHolder.transform );
		
		// Get chat history
		if( !Game.Instance.IsLanguageChatJoined )
		{
			// Removing before adding keeps exactly one subscription, even if the handler was
			// already attached.
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
			GameManager.UpdateChatHistory += chatScript.OnChatHistory;
			GameManager.Instance.JoinChannel( Game.Instance.ActiveChannelName );

			// Marked as joined right after the request, before any history arrives.
			Game.Instance.IsLanguageChatJoined = true;
		}
		else
		{
			chatScript.OnChatHistory( Game.Instance.LanguageChatHistory );
		}

		chatScript.FixMessageAnchors( messagesTable, messagesScrollView );
	}
	
	// Unity OnDisable method
	private void OnDisable()
	{
		// Hides the tooltip panel that OnEnable showed.
		chatScript.languageChatInfo.transform.parent.gameObject.SetActive( false );

		GameManager.Instance.uiScripts.uiChat.languageChatToggle.optionCanBeNone = true;
		
		if( ! Game.Instance.IsLanguageChatJoined )
		{
			GameManager.UpdateChatHistory -= chatScript.OnChatHistory;
		}
		
		// The tab's messages are cleared on close as well as on open.
		chatScript.ClearElements( chatScript.chatEntry.languageChatTable );
	}
}
