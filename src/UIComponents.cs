/*
 * Serializable group of scene object references for the main UI: views, menus, buttons,
 * preloaders, labels, onboarding helpers and particle effects. Unity serializes the public fields,
 * so each reference is set in the Inspector and not in code.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class UIComponents
{
	#region Independent of NGUI "Root" create, instances

	public GameObject uiRoot; 
	public GameObject nofificationHolder;

	public GameObject cityView; 
	public GameObject queueDisplay;
	public GameObject kingdomView;

	public GameObject switchViewButton;
	public GameObject cityScrollView;
	public GameObject helpAllButton;
	public GameObject headerPowerLabel;
	public GameObject questsButton;
	public GameObject questsButtonTick;

	public GameObject fullScreenPreloader;
	public GameObject bottomLeftPreloader;

	public GameObject freeGoldButton;
	public GameObject unreadMail;

	public GameObject marchMenuButton;

	public GameObject splashScreen;

	public GameObject chatPreview;

	public GameObject cityViewTopMenu;
	public GameObject kingdomViewTopMenu;

	public GameObject mainUi;

	public GameObject uiModalHolder;

	public GameObject overlayHolder;
	public GameObject notificationHolder;

    public GameObject highlightRecommendedQuest;
    public GameObject completedQuestsNotification;
	public GameObject incomingMarchButton;
	
	/// <summary>
	/// These fields hold components rather than GameObjects, so code reaches the sprite, label and
	/// progress bar without a GetComponent call.
	/// </summary>
	public UISprite userAvatar;
	public UILabel heroLevelLabel;
	public UIProgressBar heroLevelProgressBar;

	public GameObject incomingMarchesFrame;

	public GameObject collectGoldButton;

	public GameObject assetBundleRewardRow;
	public GameObject winterAssetBundleRewardRow;

	public GameObject tileDisplayBonus;
	public GameObject mainGoldButton;
	public GameObject eventsButton;
	public GameObject jumpToKvKButton;

	#region OnBoarding

	/// <summary>
	/// Header only adds a label above the fields that follow it in the Inspector; it has no effect
	/// at runtime.
	/// </summary>
	[Header("OnBoarding")]
	public UIOnboarding uiOnboardingLumberCamp;
	public UIOnboarding uiOnboardingUniversity;
	public UIOnboarding uiOnboardingIronMine;
	public UIOnboarding uiOnboardingHouse;
	public UIOnboarding uiOnboardingBarracks;
	public UIOnboarding uiOnboardingQuarry;

	#endregion

	#region 3D FX Level 3

	[Header("Particles FX")]
	public GameObject worldTileFire;
	public GameObject worldTileSmoke;
	public GameObject stonehengeFX;
	public GameObject camelotFX;
	public GameObject excaliburFX;
	public GameObject sherwoodForestFX;

	#endregion

	/// <summary>
	/// Starts as a pair of nulls, so readers must check Key and Value before using them.
	/// </summary>
	public KeyValuePair<string, GameObject> guidedTutorial = new KeyValuePair<string, GameObject>(null, null);

	#endregion
}
