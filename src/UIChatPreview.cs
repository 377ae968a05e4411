/*
 * Drives the chat preview: a swipeable, centered view with kingdom, alliance and language rooms.
 * Centering a room runs SetActiveChatroom, which writes Game.Instance.ActiveChatroom and
 * ActiveChannelName, syncs the full chat's toggles and hands the channel to JoinChatroom.
 * JoinChatroom either joins the channel or replays stored history into the active text list. Live
 * messages arrive through GameManager.UpdateChatMessage, appended to the shared history lists in
 * Game. activeTextDisplay and its label are set by SetActiveChatroom and must be set before any
 * line is added.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

public class UIChatPreview : MonoBehaviour 
{
	// Controls
	public UILabel chatroomName;
	public UIScrollView chatroomsScrollView;
	public UICenterOnChild viewHolder;
	public UITextList kingdomTextDisplay;
	public UITextList allianceTextDisplay;
	public UITextList languageTextDisplay;
	public GameObject kingdomChatHolder;
	public GameObject allianceChatHolder;
	public GameObject languageChatHolder;
	public GameObject kingdomLoader;
	public GameObject allianceLoader;
	public GameObject languageLoader;

	// Data vars
	private int historyLimitNo = 0;
	/// <summary>
	/// When true, opening the preview centers the language room instead of the alliance room; it is
	/// reset at the end of ShowChatPreview.
	/// </summary>
	public bool hasChangedLanguageChat = false;
	/// <summary>
	/// The text list that AddPreviewChatMessage writes into; set by SetActiveChatroom.
	/// </summary>
	public UITextList activeTextDisplay;
	private UILabel activeTextDisplayLabel;

	// References
	private UIRect uiRect;

	/// <summary>
	/// Subscribed in Awake rather than OnEnable, so live messages keep being recorded while the
	/// panel is hidden. Alpha starts at 0 so the OnEnable fade starts from invisible.
	/// </summary>
	public void Awake()
	{
		GameManager.UpdateChatMessage += OnChatMessage;

		uiRect = GetComponent<UIRect>();
		uiRect.alpha = 0;
	}

	// Open chat window method
	void OnEnable()
	{
		// The room setup waits until the fade-in finishes. EventDelegate.Set replaces earlier
		// handlers, so repeated enables do not stack coroutines.
		TweenAlpha tween = TweenAlpha.Begin (gameObject, 0.3f, 1.0f);
		EventDelegate.Set (tween.onFinished, () => {
			StartCoroutine(ShowChatPreview()); });
	}
	IEnumerator ShowChatPreview() 
	{
		yield return new WaitForEndOfFrame ();

		// The loader text shows the localized name of the active language chat in place of
		// {LANGUAGE}.
		languageLoader.GetComponent<UILabel>().text = ScriptLocalization.ChatLoadingLanguageChatMessage.Replace("{LANGUAGE}", ScriptLocalization.Get(Game.Instance.ActiveLanguageChat));

		if (!Game.Instance.User.IsInAlliance) {
			NGUITools.SetActive(allianceChatHolder, false);
		} else {
			NGUITools.SetActive(allianceChatHolder, true);
		}

		// Alliance members start on the alliance room unless the language chat was just changed;
		// everyone else starts on the language room.
		viewHolder.CenterOn (Game.Instance.User.IsInAlliance && !hasChangedLanguageChat ? allianceChatHolder.transform : languageChatHolder.transform);

		// Added on every open, and OnDisable removes one copy, so each open and close cycle stays
		// balanced.
		viewHolder.onFinished += SetActiveChatroom;
		// Also called directly, so the room state is set at once rather than only when the
		// centering finishes.
		SetActiveChatroom ();

		// Request message preview
		if (!GameManager.Instance.uiScripts.uiChat.languageChatToggle.value) {
			StartCoroutine (SwitchChatView ());
		}

		// A drag shows "Loading" in the title until the next centering runs SetActiveChatroom and
		// restores the room name.
		chatroomsScrollView.onDragFinished += ShowPreloader;

		historyLimitNo = 0;
		// History events are handled only while the preview is open; OnDisable unsubscribes.
		GameManager.UpdateChatHistory += OnChatHistory;

		hasChangedLanguageChat = false;
	}

	IEnumerator SwitchChatView()
	{
		yield return new WaitForEndOfFrame ();

		viewHolder.CenterOn (Game.Instance.User.IsInAlliance && !hasChangedLanguageChat ? allianceChatHolder.transform : languageChatHolder.transform);
	}

	void OnDisable()
	{
		GameManager.UpdateChatHistory -= OnChatHistory;

		viewHolder.onFinished -= SetActiveChatroom;
		chatroomsScrollView.onDragFinished -= ShowPreloader;

		// Reset so the next OnEnable fades in from 0 again.
		uiRect.alpha = 0;
	}

	/// <summary>
	/// A channel is classed by exact match on "kingdomChannel", then by containing "alliance", and
	/// anything else counts as language. An unjoined channel is joined, with its history arriving
	/// later through UpdateChatHistory; a joined channel whose room is not active has its stored
	/// history replayed. The room's own loader is hidden, the other two loaders are shown, and the
	/// room's text list fades in.
	/// </summary>
	void JoinChatroom( string channelName )
	{
		if( channelName == "kingdomChannel" )
		{
			if( ! Game.Instance.IsKingdomChatJoined )
			{
				GameManager.Instance.JoinChannel( channelName );			
			}
			else if( Game.Instance.ActiveChatroom != Game.Chatroom.Kingdom )
			{
				OnChatHistory( Game.Instance.KingdomChatHistory );
			}
			NGUITools.SetActive(kingdomLoader, false);
			NGUITools.SetActive(allianceLoader, true);
			NGUITools.SetActive(languageLoader, true);

			TweenAlpha.Begin (kingdomTextDisplay.gameObject, 0.5f, 1.0f);
			allianceTextDisplay.gameObject.GetComponent<UIWidget>().alpha = 0;
		}
		else if( channelName.IndexOf("alliance") != -1 )
		{
			if( ! Game.Instance.IsAllianceChatJoined )
			{
				GameManager.Instance.JoinChannel( channelName );
			}
			else if( Game.Instance.ActiveChatroom != Game.Chatroom.Alliance )
			{
				OnChatHistory( Game.Instance.AllianceChatHistory );
			}

			NGUITools.SetActive(kingdomLoader, true);
			NGUITools.SetActive(allianceLoader, false);
			NGUITools.SetActive(languageLoader, true);

			TweenAlpha.Begin (allianceTextDisplay.gameObject, 0.5f, 1.0f);
			kingdomTextDisplay.gameObject.GetComponent<UIWidget>().alpha = 0;
		}
		else
		{
			if( ! Game.Instance.IsLanguageChatJoined )
			{
				GameManager.Instance.JoinChannel( channelName );

			}
			else if( Game.Instance.ActiveChatroom != Game.Chatroom.Language )
			{
				OnChatHistory( Game.Instance.LanguageChatHistory );
			}

			NGUITools.SetActive(kingdomLoader, true);
			NGUITools.SetActive(allianceLoader, true);
			NGUITools.SetActive(languageLoader, false);

			TweenAlpha.Begin (languageTextDisplay.gameObject, 0.5f, 1.0f);
			kingdomTextDisplay.gameObject.GetComponent<UIWidget>().alpha = 0;
		}
	}

	/// <summary>
	/// Starts the title's colour tween; SetActiveChatroom stops it again and restores the starting
	/// colour.
	/// </summary>
	public void ShowPreloader()
	{
		chatroomName.text = ScriptLocalization.Loading;
		chatroomName.cachedGameObject.GetComponent<TweenColor> ().enabled = true;
	}

	// Event when center sub-chat view object changes
	public void SetActiveChatroom()
	{
		// Anything that is neither the kingdom holder nor the alliance holder, including no
		// centered object, is treated as the language room.
		if( viewHolder.centeredObject == kingdomChatHolder )
		{
			Game.Instance.ActiveChatroom = Game.Chatroom.Kingdom;
			Game.Instance.ActiveChannelName = "kingdomChannel";
			activeTextDisplay = kingdomTextDisplay;
			activeTextDisplayLabel = kingdomTextDisplay.GetComponent<UILabel>();

			// Set manually chat toggles for views
			GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.value = true;
			GameManager.Instance.uiScripts.uiChat.allianceChatToggle.value = false;
			GameManager.Instance.uiScripts.uiChat.languageChatToggle.value = false;

			chatroomName.text = ScriptLocalization.KingdomUppercase;
		}
		else if( viewHolder.centeredObject == allianceChatHolder )
		{
			Game.Instance.ActiveChatroom = Game.Chatroom.Alliance;
			// For example, alliance id 42 gives "alliance_42", which the "alliance" substring
			// checks elsewhere recognise.
			Game.Instance.ActiveChannelName = "alliance_" + Game.Instance.User.AllianceId;
			activeTextDisplay = allianceTextDisplay;
			activeTextDisplayLabel = allianceTextDisplay.GetComponent<UILabel>();

			// Set manually chat toggles for views
			GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.value = false;
			GameManager.Instance.uiScripts.uiChat.allianceChatToggle.value = true;
			GameManager.Instance.uiScripts.uiChat.languageChatToggle.value = false;

			chatroomName.text = ScriptLocalization.AllianceUppercase;
		}
		else
		{
			Game.Instance.ActiveChatroom = Game.Chatroom.Language;
			Game.Instance.ActiveChannelName = Game.Instance.SelectedLanguageChat;
			activeTextDisplay = languageTextDisplay;
			activeTextDisplayLabel = languageTextDisplay.GetComponent<UILabel>();

			// Set manually chat toggles for views
			GameManager.Instance.uiScripts.uiChat.kingdomChatToggle.value = false;
			GameManager.Instance.uiScripts.uiChat.allianceChatToggle.value = false;
			GameManager.Instance.uiScripts.uiChat.languageChatToggle.value = true;

			chatroomName.text = ScriptLocalization.Get (Game.Instance.ActiveLanguageChat);
		}
		
		// Puts the title back on the tween's starting colour before disabling the tween, so it
		// does not stay mid-blink.
		chatroomName.cachedGameObject.GetComponent<UIWidget> ().color = chatroomName.cachedGameObject.GetComponent<TweenColor> ().from;
		chatroomName.cachedGameObject.GetComponent<TweenColor> ().enabled = false;

		JoinChatroom( Game.Instance.ActiveChannelName );
	}

	/// <summary>
	/// Builds one NGUI markup line: the sender in colour F6CB51, followed by the body. Blocked
	/// users get a grey italic placeholder instead. Needs activeTextDisplayLabel to be set by
	/// SetActiveChatroom.
	/// </summary>
	private void AddPreviewChatMessage( ChatMessage chatMessage )
	{
		string chatMessageLine = string.Empty;
		
		// Block users
		if( GameManager.Instance.CheckIfUserIsBlocked(chatMessage.PlayerId) )
		{
			chatMessageLine = "[i][999999]" + ScriptLocalization.BlockedUserMessage + "[-][/i] ";
		}
		else
		{
			if (I2.Loc.LocalizationManager.IsRight2Left)
			{
				chatMessageLine = "[F6CB51]" + chatMessage.SenderAcronym + chatMessage.SenderName + ":[-] " + I2.Loc.LocalizationManager.ApplyRTLfix(chatMessage.Body, 100, true);
			}
			else
			{
				chatMessageLine = "[F6CB51]" + chatMessage.SenderAcronym + chatMessage.SenderName + ":[-] " + chatMessage.Body;
			}
		}
		
		// Add line of text
		activeTextDisplayLabel.bitmapFont = GameManager.Instance.uiFont.regularSerif;

		if (I2.Loc.LocalizationManager.IsRight2Left)
		{
			activeTextDisplayLabel.pivot = UIWidget.Pivot.Center;
			activeTextDisplayLabel.alignment = NGUIText.Alignment.Right;
		}
		else
		{
			activeTextDisplayLabel.pivot = UIWidget.Pivot.Center;
			activeTextDisplayLabel.alignment = NGUIText.Alignment.Left;
		}

		activeTextDisplay.Add(chatMessageLine);
		// Scrolls to the newest line.
		activeTextDisplay.scrollValue = 1f;
	}
	
	// Event when receiving chat line
	private void OnChatMessage( ChatMessage chatMessage )
	{
		// Replaced in every branch below; the history list is picked with the same channel
		// classification as JoinChatroom.
		List<ChatMessage> tempChatHistory = new List<ChatMessage>();
		
		// Set preview message to active chat tab
		if( chatMessage.Channel == "kingdomChannel" )
		{
			tempChatHistory = Game.Instance.KingdomChatHistory;
		}
		else if( chatMessage.Channel.IndexOf("alliance") != -1 )
		{
			tempChatHistory = Game.Instance.AllianceChatHistory;
		}
		else
		{
			tempChatHistory = Game.Instance.LanguageChatHistory;
		}

		// Only messages for the active channel are drawn; all messages are stored.
		if (chatMessage.Channel == Game.Instance.ActiveChannelName) 
		{
			AddPreviewChatMessage(chatMessage);
		}

		// An alliance message that arrives while the kingdom or language room is active raises the
		// unread count on the alliance tab label.
		if( Game.Instance.ActiveChatroom == Game.Chatroom.Kingdom || Game.Instance.ActiveChatroom == Game.Chatroom.Language )
		{
			if( chatMessage.Channel.IndexOf("alliance") != -1 )
			{
				GameManager.Instance.uiScripts.uiChat.unreadMessages += 1;
				GameManager.Instance.uiScripts.uiChat.allianceTabLabel.text = ScriptLocalization.Alliance + " (" + GameManager.Instance.uiScripts.uiChat.unreadMessages + ")";
			}
		}

		// Keep list size fixed to clear list
		tempChatHistory.Add( chatMessage );
		historyLimitNo++;

		if (historyLimitNo > 1)
		{
			if (tempChatHistory.Count >= 20) {
				
				tempChatHistory.RemoveAt (0);
				
			}
		}
	}
	
	// Execute chatline request to update preview
	public void SetChatPreview( Game.Chatroom activeChatRoom )
	{
		if( !Game.Instance.User.IsInAlliance )
		{
			NGUITools.SetActive(allianceChatHolder, false);
		}
		else
		{
			NGUITools.SetActive(allianceChatHolder, true);
		}
		
		viewHolder.CenterOn( activeChatRoom == Game.Chatroom.Alliance ?  allianceChatHolder.transform : languageChatHolder.transform );
		
		SetActiveChatroom();
	}
	
	// Event when receiving chat lines
	public void OnChatHistory( List<ChatMessage> chatHistory )
	{
		if (chatHistory.Count == 0) 
		{
			activeTextDisplay.Clear ();
			ChatMessage systemChatMessage = new ChatMessage( ScriptLocalization.ChatDefaultMessageOwner, ScriptLocalization.ChatDefaultMessage, "0" );
			AddPreviewChatMessage( systemChatMessage );
		}
		else 
		{
			for( int j = 0; j < chatHistory.Count; j++ )
			{
				ChatMessage chatMessage = chatHistory[ j ];			
				AddPreviewChatMessage( chatMessage );
			}
		}
	}
}
