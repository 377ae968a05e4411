using I2.Loc;
using UnityEngine;

/// <summary>
/// The e-mail account overlay: its views (create an account, forgot password) share the e-mail
/// and password inputs, which also sign in; the result of each request is told in a notification.
/// </summary>
public class UIAccountOverlay : MonoBehaviour
{
	public GameObject newAccount;
	public GameObject forgotPassword;
	public UIInput emailInput;
	public UIInput passwordInput;

	public void OpenView(GameObject view)
	{
		UIWindow.Show(GameManager.Instance.uiWindows.signInOverlay, true);
		NGUITools.SetActive(newAccount, view == newAccount);
		NGUITools.SetActive(forgotPassword, view == forgotPassword);
	}

	public void CreateAccount()
	{
		GameManager.Instance.CreateNewAccount(emailInput.value, passwordInput.value, response =>
		{
			if (response.Code == 200)
			{
				UINotification.Instance.Show(ScriptLocalization.CreateNewAccount, ScriptLocalization.AccountCreatedSuccessfuly, "advisor_circle");
				UIWindow.GoBack();
			}
			else
			{
				UINotification.Instance.Show(ScriptLocalization.CreateNewAccount, ScriptLocalization.AccountCreatedFailed + ": " + response.Message["errorMessage"].Value, "error_icon");
			}
		});
	}

	// Logs in as the e-mail account's player; InitGame tells a refused login.
	public void SignIn()
	{
		UIWindow.GoBack();
		GameManager.Instance.InitGame(new LoginParams(emailInput.value, passwordInput.value));
	}

	// The device leaves its e-mail account (and the account's Facebook login) and starts again as a new player of its own.
	public void LogOut()
	{
		GameManager.Instance.LogOutAccount(response =>
		{
			if (response.Code == 200)
			{
				if (Facebook.Unity.FB.IsInitialized)
				{
					Facebook.Unity.FB.LogOut();
				}
				UIWindow.ShowClean();
				GameManager.Instance.InitGame();
			}
			else
			{
				UINotification.Instance.Show(ScriptLocalization.LogOut, ScriptLocalization.ActionNotCompleted, "error_icon");
			}
		});
	}

	public void SendForgotPassword()
	{
		GameManager.Instance.ForgotAccountPassword(emailInput.value, response =>
		{
			UINotification.Instance.Show(ScriptLocalization.ForgotPassword, response.Code == 200 ? ScriptLocalization.ForgotPasswordSuccesful : ScriptLocalization.ForgotPasswordFailed, response.Code == 200 ? "advisor_circle" : "error_icon");
		});
	}
}
