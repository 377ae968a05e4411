using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gold sent by Facebook friends: the senders listed so far, and the collect button, which is
/// enabled while some gift has not expired.
/// </summary>
public class UICollectGold : MonoBehaviour
{
	public UIButton collectButton;
	public List<FBUser> sendingUsers = new List<FBUser>();

	public void CheckCollectButtonStatus()
	{
		DateTime serverTime = DateTime.UtcNow + Game.Instance.TimeOffset;
		collectButton.isEnabled = GameManager.Instance.fbGoldReceived.Exists(gift => gift.ExpireTime > serverTime);
	}
}
