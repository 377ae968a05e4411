using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gold sent by Facebook friends: a row per gift (GameManager.fbGoldReceived), the senders listed so
/// far, and the collect button, which is enabled while some gift has not expired.
/// </summary>
public class UICollectGold : MonoBehaviour
{
	public UIButton collectButton;
	public UIGrid giftsGrid;
	public UIReceivedGoldListing listingPrefab;
	public List<FBUser> sendingUsers = new List<FBUser>();

	void OnEnable()
	{
		Utils.ClearChildren(giftsGrid.transform);
		sendingUsers.Clear();
		foreach (FBGoldReceived gift in GameManager.Instance.fbGoldReceived)
		{
			GameObject row = NGUITools.AddChild(giftsGrid.gameObject, listingPrefab.gameObject);
			row.name = "gift" + gift.Id;
			row.GetComponent<UIReceivedGoldListing>().Set(gift);
		}
		giftsGrid.Reposition();
		CheckCollectButtonStatus();
	}

	public void CheckCollectButtonStatus()
	{
		DateTime serverTime = DateTime.UtcNow + Game.Instance.TimeOffset;
		collectButton.isEnabled = GameManager.Instance.fbGoldReceived.Exists(gift => gift.ExpireTime > serverTime);
	}
}
