/*
 * Serializable groups of references for a Google Play connect modal: its six views, the confirm
 * view's labels and icon, and the paired labels comparing the mobile and Google Play accounts.
 */
using UnityEngine;
using System;

[Serializable]
public class UIGooglePlayConnectModalView
{
	public GameObject introView;
	public GameObject selectAccountView;
	public GameObject confirmView;
	public GameObject newGameView;
	public GameObject switchAccountView;
	public GameObject loseAccountView;
}

[Serializable]
public class GPConfirmView
{
	public UILabel title;
	public UILabel info1;
	public UILabel info2;
	public UILabel sourceName;
	public UISprite sourceIcon;
}

[Serializable]
public class GPSelectAccountView
{
	public UILabel mobileUsername;
	public UILabel googleplayName;
	public UILabel mobilePower;
	public UILabel googleplayPower;
	public UILabel mobileKingdom;
	public UILabel googleplayKingdom;
}
