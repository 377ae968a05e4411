/*
 * Fills one chat line from a ChatMessage and remembers the sender's details, so that a click on
 * the line opens the user menu for that sender. SetChatMessage must run before OnClick, which
 * otherwise sees default ids and empty names.
 */
using I2.Loc;
using UnityEngine;

public class UIChatMessage : MonoBehaviour
{
	// Control vars
	public Color senderDefaultColor;
	/// <summary>
	/// Sender name colour used when the sender's original kingdom counts as an outlander kingdom.
	/// </summary>
	public Color senderKvKColor;
	public UILabel sender;
	public UILabel body;
	public UILabel date;
	public UISprite background;
	public UISprite avatar;
	public UILabel titleLabel;
	public UIWidget vipDecorator;
	public UILabel VipLabel;
	public Color titleGoodColor;
	public Color titleBadColor;

	// Data vars
	private int m_UserId;
	private int m_UserAvatar;
	private string m_UserName;
	private string m_AllianceAcronym;
	private string m_AllianceStatus;
	private int m_AllianceId;

	// Event when user clicks on the chat line
	private void OnClick()
	{
		// Fades the line to full alpha over 0.3 seconds on every click, including clicks on the
		// user's own messages.
		TweenAlpha.Begin (gameObject, 0.3f, 1.0f);

		// The user's own lines open no menu.
		if (m_UserId != Game.Instance.User.Id) {
			GameManager.Instance.uiScripts.uiUserMenu.ShowUserMenu (m_UserAvatar, m_AllianceAcronym, m_UserName, m_UserId, m_AllianceStatus, m_AllianceId, false);
		}
	}
		
	// Chat line data setter
	public void SetChatMessage( ChatMessage chatMessage )
	{
		m_UserName = chatMessage.SenderName;
		m_AllianceAcronym = chatMessage.SenderAcronym;
		m_AllianceStatus = chatMessage.AllianceStatus;
		m_AllianceId = chatMessage.AllianceId;
		// The alliance acronym and the name are joined with no separator.
		sender.text = chatMessage.SenderAcronym + chatMessage.SenderName;

		sender.color = KvKGameEvent.IsOutlander(chatMessage.OriginalKingdomId)? senderKvKColor : senderDefaultColor;

		// Block users
		if( GameManager.Instance.CheckIfUserIsBlocked(chatMessage.PlayerId) )
		{
			// Blocking hides only the body; the sender, date, avatar, title and VIP badge are
			// still shown.
			body.text = ScriptLocalization.BlockedUserMessage;
		}
		else
		{
			body.text = chatMessage.Body;

			if (I2.Loc.LocalizationManager.IsRight2Left)
			{
				// The right-to-left fix is applied after the body text is chosen, so it never
				// touches the blocked-user text.
				body.text = I2.Loc.LocalizationManager.ApplyRTLfix(body.text, 60, true);
			}
		}

		date.text = Utils.FormatTimeToLocalFromString(chatMessage.Timestamp);

		if (I2.Loc.LocalizationManager.IsRight2Left)
		{
			date.text = I2.Loc.LocalizationManager.ApplyRTLfix(date.text);
		}

		avatar.spriteName = "avatar_" + chatMessage.AvatarId;
		m_UserAvatar = chatMessage.AvatarId;

		m_UserId = chatMessage.PlayerId;

		// The title label is shown only for a non-zero title id.
		NGUITools.SetActive(titleLabel.gameObject, chatMessage.WonderTitleId != 0);
		if (chatMessage.WonderTitleId != 0) {

			// The localization key is "The" followed by the WonderTitleKind name, with ", K" and
			// the display kingdom id of the sender's original kingdom appended.
			titleLabel.text = ScriptLocalization.Get("The" + ((WonderTitleKind)chatMessage.WonderTitleId).ToString())
				+ ", K" + Game.Instance.Kingdoms.GetDisplayKingdomId(chatMessage.OriginalKingdomId);
			// Title ids up to 9 use the good colour, and higher ids use the bad colour.
			titleLabel.color = chatMessage.WonderTitleId <= 9 ? titleGoodColor : titleBadColor;
		}

		// A VIP level of 0 hides the badge; any other value shows it with the level as text.
		if (chatMessage.VipLevel != 0)
		{
			NGUITools.SetActive(vipDecorator.gameObject, true);
			VipLabel.text = chatMessage.VipLevel.ToString();
		}
		else
		{
			NGUITools.SetActive(vipDecorator.gameObject, false);
		}
	}
}
