/*
 * Shows one entry of gold received from a friend. Set starts a once-a-second expiry countdown and
 * asks the Facebook Graph API for the sender's name and picture. The callback retries on error,
 * records the sender, fills in the localized title, loads the avatar in a coroutine, and then
 * fades the row in or marks it expired. SetExpired and SetCollected both stop the countdown and
 * dim the row to half alpha.
 */
using System;
using System.Collections;
using Facebook.Unity;
using I2.Loc;
using SimpleJson;
using UnityEngine;

public class UIReceivedGoldListing : MonoBehaviour {

	public UITexture avatar;
	public UILabel title;
	public UILabel expireStatus;
	public UISprite collectStatus;

	private FBGoldReceived currentGoldReceived;
	private delegate void LoadPictureCallback(Texture texture);

	/// <summary>
	/// Counts retries after the first failure: if the request keeps failing, it is sent three times
	/// in total and the callback then returns without showing anything.
	/// </summary>
	private const int maxFailRetry = 2;
	private int currentRetries = 0;

	private string queryFriend = string.Empty;

	public void Set(FBGoldReceived goldReceived) 
	{
		currentGoldReceived = goldReceived;

		StartTimer();
		GetPlayerInfo(goldReceived.SenderId);
	}

	void GetPlayerInfo(string userId)
	{
		// The query is kept in a field so that each retry sends the same request.
		queryFriend = userId + "/?fields=name,picture";  

		FB.API(queryFriend, HttpMethod.GET, APICallback);
	}
	
	private void APICallback(IGraphResult result)
	{
		if (result.Error != null)
		{
			if (currentRetries < maxFailRetry)
			{
				FB.API(queryFriend, HttpMethod.GET, APICallback);
				currentRetries++;
			}

			return;
		}

		FBUser user = new FBUser(JSON.Parse(result.RawResult));
		GameManager.Instance.uiScripts.uiCollectGold.sendingUsers.Add(user);
		title.text = ScriptLocalization.FriendSentGold.Replace("{FRIEND_NAME}", user.UserName);
		LoadPictureURL(user.UserPictureURL, SetUserPicture);

		// Expiry is measured against server-adjusted time, UtcNow plus Game.Instance.TimeOffset,
		// the same as in UpdateTimer.
		if (currentGoldReceived.ExpireTime <= DateTime.UtcNow + Game.Instance.TimeOffset)
		{
			SetExpired();
		}
		else
		{
			TweenAlpha.Begin(gameObject, 0.1f, 1.0f);
		}
	}

	IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
	{
		WWW www = new WWW(url);
 
 		yield return www;

 		// The callback receives the texture only after the download has completed.
 		callback(www.texture);
	}

	void LoadPictureURL(string url, LoadPictureCallback callback)
	{
		StartCoroutine(LoadPictureEnumerator(url, callback));
	}
	
	void SetUserPicture(Texture texture)
	{
		avatar.mainTexture = texture;
	}

	void UpdateTimer()
	{
		DateTime now = DateTime.UtcNow + Game.Instance.TimeOffset;
		TimeSpan timeToExpire = currentGoldReceived.ExpireTime - now;
		expireStatus.text = ScriptLocalization.ExpiresIn + ": [FAFBAA]" + Utils.FormatTime((float)timeToExpire.TotalSeconds) + "[-]";


		if (currentGoldReceived.ExpireTime <= DateTime.UtcNow + Game.Instance.TimeOffset)
		{
			CancelInvoke("UpdateTimer");
			SetExpired();
		}
	}
	
	void StartTimer()
	{
		InvokeRepeating("UpdateTimer", 0.001f, 1);
	}

	public void SetExpired()
	{
		CancelInvoke("UpdateTimer");
		
		expireStatus.text = "[CC0000]EXPIRED[-]";
		TweenAlpha.Begin(gameObject, 0.2f, 0.5f);

		// Asks the collect-gold window to check its collect button again now that this entry has
		// expired.
		GameManager.Instance.uiScripts.uiCollectGold.CheckCollectButtonStatus();
	}

	public void SetCollected()
	{
		CancelInvoke("UpdateTimer");

		collectStatus.enabled = true;

		expireStatus.text = "[008C00]Gold Collected![-]";
		TweenAlpha.Begin(gameObject, 0.2f, 0.5f);
	}
}
