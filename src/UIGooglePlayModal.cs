using UnityEngine;
using System.Collections;
using SimpleJson;
using I2.Loc;

/// <summary>
/// Links the player's game to Google Play, as UIFacebookModal does for Facebook. When the Google Play
/// account plays another game, the player keeps this device's game (confirm view) or switches to the
/// other one (lose account view); the new game and switch account views show the result.
/// </summary>
public class UIGooglePlayModal : MonoBehaviour
{
	public GameObject container;
	public GPConfirmView gpConfirmView;
	public GPSelectAccountView gpSelectAccountView;
	public UIGooglePlayConnectModalView views;

	public void OnEnable()
	{
		ShowView(this.views.introView);
	}

	/// <summary>
	/// Btn onclick function: signs in to Google Play (SocialAuthenticate tells a failure) and links the
	/// signed-in player once the sign-in holds.
	/// </summary>
	public void IntroButtonOnClick()
	{
		if(!GameManager.Instance.isSocialAuthenticated)
		{
			GameManager.Instance.SocialAuthenticate(true);
		}
		StopCoroutine("LinkWhenSignedIn");
		StartCoroutine("LinkWhenSignedIn");
	}

	private IEnumerator LinkWhenSignedIn()
	{
		yield return new WaitWhile(() => !GameManager.Instance.isSocialAuthenticated);
		GameManager.Instance.BlockUI();
		// Unity's Social API gives no token; the server takes the signed-in id.
		GameManager.Instance.GooglePlayLinkAccount(Social.localUser.id, string.Empty, () => this.ShowFailedConnectWindow(), (json, flag) => this.ShowConnectWindow(json, flag));
	}

	/// <summary>
	/// Btn onclick function
	/// </summary>
	public void SelectMobileAccountOnClick()
	{
		ShowView(this.views.confirmView);
		this.gpConfirmView.sourceIcon.spriteName = "mobile_round_icon";
		this.gpConfirmView.title.text = ScriptLocalization.SelectAccountMobileConfirm;
		this.gpConfirmView.sourceName.text = Game.Instance.User.Name;
		this.gpConfirmView.info1.text = ScriptLocalization.SelectAccountMobileInfo1;
		this.gpConfirmView.info2.text = ScriptLocalization.SelectAccountMobileGooglePlayInfo2;
	}

	/// <summary>
	/// Btn onclick function
	/// </summary>
	public void SelectGooglePlayAccountOnClick()
	{
		ShowView(this.views.loseAccountView);
	}

	/// <summary>
	/// Btn onclick function: keeps this device's game, which the Google Play account now opens.
	/// </summary>
	public void ConfirmOnClick()
	{
		GameManager.Instance.BlockUI();
		GameManager.Instance.StartCoroutine(GameManager.Instance.IChooseGooglePlayLinkAccount("mobile", () => this.ShowFailedConnectWindow(), flag => this.ShowConnected(this.views.newGameView, flag)));
	}

	/// <summary>
	/// Btn onclick function: leaves this device's game for the Google Play account's one.
	/// </summary>
	public void LoseAccountOnClick()
	{
		GameManager.Instance.BlockUI();
		GameManager.Instance.StartCoroutine(GameManager.Instance.ISwitchGooglePlayAccount(() => this.ShowFailedConnectWindow(), flag => this.ShowConnected(this.views.switchAccountView, flag)));
	}

	/// <summary>
	/// Btn onclick function
	/// </summary>
	public void ClosePanel()
	{
		UIModal.Instance.Hide(gameObject, 0f);
	}

	private void ShowView(GameObject view)
	{
		NGUITools.SetActiveChildren(this.container, false);
		NGUITools.SetActive(view, true);
	}

	private void ShowFailedConnectWindow()
	{
		GameManager.Instance.UnBlockUI();
		UINotification.Instance.Show(ScriptLocalization.FailedConnectedGooglePlay, ScriptLocalization.GooglePlayFailToConnectfulInfo1, "error_icon");
		UIWindow.ShowClean(null, true);
	}

	// The game is linked: the options show disconnect; with reloadScene the kept account is loaded anew.
	private void ShowConnected(GameObject view, bool reloadScene)
	{
		ShowView(view);
		AccountManager.IsGPAuthentificated = true;
		GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshGooglePlayOptions();
		if(reloadScene)
		{
			GameManager.Instance.InitGame(null, true);
		}
		else
		{
			GameManager.Instance.UnBlockUI();
		}
		UINotification.Instance.Show(ScriptLocalization.GooglePlayConnect, ScriptLocalization.ConnectedSuccesfulInfo1, "google_play_services_button");
		UIWindow.ShowClean(null, true);
	}

	// A reply without "googlePlay" means the link holds; with it, the player chooses which game to keep.
	private void ShowConnectWindow(JSONNode json, bool reloadScene = false)
	{
		object tempObject;
		if(json == null || !json.TryGetValue("googlePlay", out tempObject))
		{
			ShowConnected(this.views.newGameView, reloadScene);
			return;
		}
		ShowView(this.views.selectAccountView);
		GameManager.Instance.UnBlockUI();

		JSONNode account = json["googlePlay"];
		string playerKingdom = string.Empty;
		if(account.TryGetValue("k", out tempObject) && tempObject != null)
		{
			playerKingdom = Game.Instance.Kingdoms.GetDisplayKingdomName(ConvertJson.ToInt32(tempObject));
		}
		this.gpSelectAccountView.mobileUsername.text = Game.Instance.User.Name;
		this.gpSelectAccountView.googleplayName.text = account["name"].Value;
		this.gpSelectAccountView.mobilePower.text = Utils.FormatNumber(Game.Instance.User.Power);
		this.gpSelectAccountView.googleplayPower.text = Utils.FormatNumber(account["power"].AsInt);
		this.gpSelectAccountView.mobileKingdom.text = Game.Instance.User.DisplayKingdomId.ToString();
		this.gpSelectAccountView.googleplayKingdom.text = playerKingdom;
	}
}
