/*
 * Each time the options open, both button pairs are refreshed from AccountManager's flags, and
 * UIGooglePlayModal calls RefreshGooglePlayOptions again once a link succeeds. Connecting opens
 * the provider's modal through UIModal, and disconnecting is handed to GameManager.
 */
using UnityEngine;

/// <summary>
/// Account connections (Facebook, Google Play): for each, the connect button while not linked and
/// the disconnect button once linked.
/// </summary>
public class UIConnectivityOptions : MonoBehaviour
{
	public GameObject facebookConnectButton;
	public GameObject facebookDisconnectButton;
	public GameObject googlePlayConnectButton;
	public GameObject googlePlayDisconnectButton;

	void OnEnable()
	{
		RefreshFacebookOptions();
		RefreshGooglePlayOptions();
	}

	public void RefreshFacebookOptions()
	{
		// Each pair is set from one flag in opposite ways, so exactly one of its two buttons is
		// shown.
		NGUITools.SetActive(facebookConnectButton, !AccountManager.IsFbAuthentificated);
		NGUITools.SetActive(facebookDisconnectButton, AccountManager.IsFbAuthentificated);
	}

	public void RefreshGooglePlayOptions()
	{
		NGUITools.SetActive(googlePlayConnectButton, !AccountManager.IsGPAuthentificated);
		NGUITools.SetActive(googlePlayDisconnectButton, AccountManager.IsGPAuthentificated);
	}

	public void ConnectFacebook()
	{
		UIModal.Instance.Show(GameManager.Instance.uiModals.facebookModal.gameObject);
	}

	public void DisconnectFacebook()
	{
		GameManager.Instance.DisconnectFacebookAccount();
	}

	public void ConnectGooglePlay()
	{
		UIModal.Instance.Show(GameManager.Instance.uiModals.GooglePlayModal.gameObject);
	}

	public void DisconnectGooglePlay()
	{
		// The coroutine runs on GameManager, so it keeps going even if this object is deactivated
		// meanwhile.
		GameManager.Instance.StartCoroutine(GameManager.Instance.IDisconectGooglePlayAccount());
	}
}
