/*
 * Runs the connect-to-Facebook flow, showing one view at a time inside container.
 * IntroButtonOnClick logs in, initializing the SDK first if needed, and FacebookLoginCallback asks
 * GameManager.FacebookLinkAccount to link the token; its result reaches ShowConnectWindow or
 * ShowFailedConnectWindow. A reply with a facebook entry leads to the select view and then the
 * confirm view, and ConfirmOnClick sends the "mobile" or "facebook" choice back through the same
 * two handlers. connectionFacebookStatus tracks the flow, and closing while Pending makes
 * OnDisable log out and report failure.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SimpleJson;
using Facebook.Unity;
using I2.Loc;

/// <summary>
/// Holds the five views; the flow shows one of them by first deactivating all children of
/// container.
/// </summary>
[Serializable]
public class UIFacebookConnectModalView
{
	public GameObject introView;
	public GameObject selectAccountView;
	public GameObject confirmView;
	public GameObject succesfulConnectView;
	public GameObject failedConnectView;

}

[Serializable]
public class FBConfirmView
{
	public UILabel title;
	public UILabel info1;
	public UILabel info2;
	public UILabel sourceName;
	public UISprite sourceIcon;
}

/// <summary>
/// Side-by-side labels for the current mobile account and the account linked to Facebook, filled by
/// ShowConnectWindow.
/// </summary>
[Serializable]
public class FBSelectAccountView
{
	public UILabel mobileUsername;
	public UILabel facebookName;
	public UILabel mobilePower;
	public UILabel facebookPower;
	public UILabel mobileKingdom;
	public UILabel facebookKingdom;
}

public class UIFacebookModal : MonoBehaviour
{
	public GameObject container;
	public FBConfirmView fbConfirmView;
	public FBSelectAccountView fbSelectAccountView;
	public UIFacebookConnectModalView views;
	public FacebookConnectionStatus connectionFacebookStatus;

	private bool isMobileAccount;
	/// <summary>
	/// Holds the last reply from a link call; ShowConfirmWindow(false) reads its facebook entry, so
	/// the reply must contain one by then.
	/// </summary>
	private JSONNode selectedAccounts;

	public void OnEnable()
	{
		selectedAccounts = null;
		isMobileAccount = false;

		if(connectionFacebookStatus == FacebookConnectionStatus.Ready || connectionFacebookStatus != FacebookConnectionStatus.Failed || connectionFacebookStatus == FacebookConnectionStatus.Failed)
		{
			// Resets the status to Ready and shows only the intro view.
			connectionFacebookStatus = FacebookConnectionStatus.Ready;
			NGUITools.SetActiveChildren(this.container, false);
			NGUITools.SetActive(this.views.introView, true);
		}
		else if(connectionFacebookStatus == FacebookConnectionStatus.Pending)
		{
			NGUITools.SetActiveChildren(this.container, false);
			NGUITools.SetActive(this.views.selectAccountView, true);
		}
		else
		{
			UINotification.Instance.Show(ScriptLocalization.SuccesfulConnectedFacebook, ScriptLocalization.FacebookConnectedSuccesfulInfo1, "fb_icon_round");
			UIWindow.ShowClean(null, true);
		}
	}

	private void OnDisable()
	{
		// ClosePanel sets this status when the modal is closed mid-login: the handler undoes the
		// Facebook authentication flag, refreshes the connectivity options, logs out if logged in,
		// and shows the failure notice.
		if(connectionFacebookStatus == FacebookConnectionStatus.Cancel)
		{
			AccountManager.IsFbAuthentificated = false;
			GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshFacebookOptions();
			if(Facebook.Unity.FB.IsInitialized && Facebook.Unity.FB.IsLoggedIn)
			{
				Facebook.Unity.FB.LogOut();
			}

			UINotification.Instance.Show(ScriptLocalization.FailedConnectedFacebook, ScriptLocalization.FacebookFailToConnectfulInfo1, "error_icon");
		}
	}

	private void FacebookLoginCallback(Facebook.Unity.ILoginResult result)
	{
		// Checks FB.IsLoggedIn rather than the result; the UI stays blocked until a link handler
		// unblocks it.
		if(Facebook.Unity.FB.IsLoggedIn)
		{
			GameManager.Instance.GetFBUserName();
			GameManager.Instance.BlockUI();
			GameManager.Instance.FacebookLinkAccount(AccessToken.CurrentAccessToken.UserId, AccessToken.CurrentAccessToken.TokenString, () => this.ShowFailedConnectWindow(), (json, flag) => this.ShowConnectWindow(json, flag));
		}
		else
		{
			this.ShowFailedConnectWindow();
		}
	}

	/// <summary>
	/// Btn onclick function
	/// </summary>
	public void IntroButtonOnClick()
	{
		// When already logged in, this does nothing. Otherwise the status becomes Pending once the
		// login is requested, and with an uninitialized SDK only after FB.Init calls back.
		if(Facebook.Unity.FB.IsInitialized)
		{
			if(!Facebook.Unity.FB.IsLoggedIn)
			{
				Facebook.Unity.FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, this.FacebookLoginCallback);
				connectionFacebookStatus = FacebookConnectionStatus.Pending;
			}
		}
		else
		{
			Facebook.Unity.FB.Init(delegate
            {
				Facebook.Unity.FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, this.FacebookLoginCallback);
				connectionFacebookStatus = FacebookConnectionStatus.Pending;
			});
		}
	}

	/// <summary>
	/// Btn onclick function
	/// </summary>
	public void SelectMobileAccountOnClick()
	{
		ShowConfirmWindow(true);
	}

	/// <summary>
	/// Btn onclick function
	/// </summary>
	public void SelectFacebookAccountOnClick()
	{
		ShowConfirmWindow(false);
	}

	/// <summary>
	/// Btn onclick function
	/// </summary>
	public void ConfirmOnClick()
	{
		// Started on GameManager, so the coroutine keeps running if this modal is disabled; the
		// choice is the flag set by ShowConfirmWindow.
		GameManager.Instance.BlockUI();
		GameManager.Instance.StartCoroutine(GameManager.Instance.IChooseFacebookLinkAccount(this.isMobileAccount ? "mobile" : "facebook", () => this.ShowFailedConnectWindow(), (json, flag) => this.ShowConnectWindow(json, flag)));
	}

	/// <summary>
	/// Btn onclick function
	/// </summary>
	public void ClosePanel()
	{
		// Only a close mid-login counts as a cancel, which OnDisable then handles.
		if(connectionFacebookStatus == FacebookConnectionStatus.Pending)
		{
			connectionFacebookStatus = FacebookConnectionStatus.Cancel;
		}
		UIModal.Instance.Hide(gameObject, 0f);
	}

	/// <summary>
	/// Unblocks the UI, shows the failed view, sets Failed, and logs out of Facebook even when the
	/// login succeeded and only linking failed.
	/// </summary>
	private void ShowFailedConnectWindow()
	{
		GameManager.Instance.UnBlockUI();
		NGUITools.SetActiveChildren(this.container, false);
		NGUITools.SetActive(this.views.failedConnectView, true);
		connectionFacebookStatus = FacebookConnectionStatus.Failed;
		UINotification.Instance.Show(ScriptLocalization.FailedConnectedFacebook, ScriptLocalization.FacebookFailToConnectfulInfo1, "error_icon");

		UIWindow.ShowClean(null, true);
		Facebook.Unity.FB.LogOut();
	}

	private void ShowConfirmWindow(bool isMobile)
	{
		this.isMobileAccount = isMobile;
		NGUITools.SetActiveChildren(this.container, false);
		NGUITools.SetActive(this.views.confirmView, true);

		if(isMobile)
		{
			this.fbConfirmView.sourceIcon.spriteName = "mobile_round_icon";
			this.fbConfirmView.title.text = ScriptLocalization.SelectAccountMobileConfirm;
			this.fbConfirmView.sourceName.text = Game.Instance.User.Name;
			this.fbConfirmView.info1.text = ScriptLocalization.SelectAccountMobileInfo1;
			this.fbConfirmView.info2.text = ScriptLocalization.SelectAccountMobileFacebookInfo2;
		}
		else
		{
			this.fbConfirmView.sourceIcon.spriteName = "fb_icon_round";
			string name = string.Empty;
			object tempObject;
			// A missing name leaves the label empty.
			if(this.selectedAccounts["facebook"].TryGetValue("name", out tempObject))
			{
				name = ConvertJson.ToString(tempObject);
			}
			this.fbConfirmView.title.text = ScriptLocalization.SelectAccountFacebookConfirm;
			this.fbConfirmView.sourceName.text = name;
			this.fbConfirmView.info1.text = ScriptLocalization.SelectAccountFacebookInfo1;
			this.fbConfirmView.info2.text = ScriptLocalization.SelectAccountConnectivityInfo2;
		}
	}

	private void ShowConnectWindow(JSONNode json, bool reloadScene = false)
	{
		this.selectedAccounts = json;

		object tempObject;
		// A reply without a facebook entry, or no reply at all, is handled as a finished link.
		if(json == null || !json.TryGetValue("facebook", out tempObject)) // no facebook info?
		{
			NGUITools.SetActiveChildren(this.container, false);
			NGUITools.SetActive(this.views.succesfulConnectView, true);

			GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshFacebookOptions();

			// A reload re-runs GameManager.InitGame without unblocking here; otherwise the
			// authentication flag is set and the UI is unblocked.
			if(reloadScene)
			{
				GameManager.Instance.InitGame(null, true);
			}
			else
			{
				AccountManager.IsFbAuthentificated = true;
				GameManager.Instance.uiScripts.uiMoreWindows.windows.connectivity.GetComponent<UIConnectivityOptions>().RefreshFacebookOptions();
        			GameManager.Instance.UnBlockUI();
			}

			connectionFacebookStatus = FacebookConnectionStatus.Succes;
			UINotification.Instance.Show(ScriptLocalization.SuccesfulConnectedFacebook, ScriptLocalization.FacebookConnectedSuccesfulInfo1, "fb_icon_round");
			UIWindow.ShowClean(null, true);
		}
		else
		{
			NGUITools.SetActiveChildren(this.container, false);
			NGUITools.SetActive(this.views.selectAccountView, true);
			GameManager.Instance.UnBlockUI();

			string playerName = string.Empty;
			string playerPower = string.Empty;
			string playerKingdom = string.Empty;

			if(selectedAccounts["facebook"].TryGetValue("name", out tempObject))
			{
				playerName = ConvertJson.ToString(tempObject);
			}

			if(selectedAccounts["facebook"].TryGetValue("power", out tempObject))
			{
				playerPower = Utils.FormatNumber(ConvertJson.ToInt32(tempObject));
			}

			// The kingdom id may be missing or null. An empty value shows no kingdom; otherwise
			// the id is converted to int and mapped to its display name.
			if(selectedAccounts["facebook"].TryGetValue("k", out tempObject) && tempObject != null)
			{
				playerKingdom = ConvertJson.ToString(tempObject);
			}

			playerKingdom = string.IsNullOrEmpty(playerKingdom) ? string.Empty : Game.Instance.Kingdoms.GetDisplayKingdomName(ConvertJson.ToInt32(playerKingdom));
			// The mobile side shows the numeric display id as it is, not a mapped name.
			string mobileKingdom = Game.Instance.User.DisplayKingdomId.ToString();

			this.fbSelectAccountView.mobileUsername.text = Game.Instance.User.Name;
			this.fbSelectAccountView.facebookName.text = playerName;
			this.fbSelectAccountView.mobilePower.text = Utils.FormatNumber(Game.Instance.User.Power);
			this.fbSelectAccountView.facebookPower.text = playerPower;
			this.fbSelectAccountView.mobileKingdom.text = mobileKingdom;
			this.fbSelectAccountView.facebookKingdom.text = string.IsNullOrEmpty(playerKingdom) ? string.Empty : playerKingdom;
		}
	}
}
