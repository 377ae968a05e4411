// Builds the game's scene as a loaded Unity scene would: the GameManager object, its serialized holders with every
// serialized field filled by a new object named after the field, and the objects the code finds by name.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class SceneBuilder
{
	public const int CityTileCount = 53;
	// Tiles 2..UrbanTileCount are the city centre's (tile 1 holds the walls).
	public const int UrbanTileCount = 25;

	// UIScripts fields whose component sits on a window, modal or component object of another holder.
	static readonly Dictionary<string, string> ScriptHosts = new Dictionary<string, string>
	{
		{ "uiQueue", "queueDisplay" }, { "uiChatPreview", "chatPreview" }, { "uiKingdomViewTopMenu", "kingdomViewTopMenu" },
		{ "uiSelectMarchTroops", "marchTroopSelector" }, { "uiBarracks", "barracks" }, { "uiHeroSkillTree", "uiHeroSkillTree" },
		{ "uiHelpRequestView", "helpRequests" }, { "uiRecommendedQuest", "highlightRecommendedQuest" }, { "uiGameEvent", "eventWindow" },
		{ "uiAllianceInvites", "allianceManagementWindows" }, { "uiCityView", "cityView" }, { "store", "store" },
		{ "uiUserMenu", "userMenuOverlay" }, { "uiCompose", "mail" }, { "uiMembersView", "allianceMembersViews" },
		{ "uiHeroEquipmentWindow", "userProfile" }, { "uiResourcesAmount", "resourcesItems" }, { "uiOptions", "moreWindows" },
	};

	// Components that the scene holds on a holder's object beside the one the field names.
	static readonly Dictionary<string, Type[]> Extras = new Dictionary<string, Type[]>
	{
		{ "queueDisplay", new[] { typeof(UIGrid) } }, { "speedUpItems", new[] { typeof(UISpeedUpItems) } },
		{ "uiBookmarksWindow", new[] { typeof(UIBookmarksWindow) } }, { "cityQuests", new[] { typeof(UICityQuests) } },
		{ "signInOverlay", new[] { typeof(UIAccountOverlay) } }, { "researchTrees", new[] { typeof(UIResearchTrees) } },
		{ "joinAllianceTab", new[] { typeof(UIJoinAllianceTab) } }, { "allianceProfile", new[] { typeof(UIAllianceProfile) } }, { "switchViewButton", new[] { typeof(UISwitchViewButton) } },
		{ "unreadMail", new[] { typeof(UIUnreadMessages) } }, { "userProfile", new[] { typeof(UIUserProfile) } },
		{ "uiUpgradeEquipmentOverlay", new[] { typeof(UIPanel) } }, { "highlightRecommendedQuest", new[] { typeof(UIRecommendedQuest) } },
		{ "moreWindows", new[] { typeof(UILanguageSelector) } }, { "faqOverlay", new[] { typeof(UIFrequentlyAskedQuestions) } },
	};

	// Components that the object made for a field ("Type.field") carries beside the field's own.
	static readonly Dictionary<string, Type[]> FieldExtras = new Dictionary<string, Type[]>
	{
		{ "UIDailyRewardsModal.prefab", new[] { typeof(UIDailyReward), typeof(UIButton) } }, { "UIStoreProducts.productPrefab", new[] { typeof(UIButton) } },
		{ "UIJoinAllianceTab.allianceRowPrefab", new[] { typeof(UIJoinAllianceItem) } },
		{ "UIChatPreview.chatroomName", new[] { typeof(TweenColor) } }, { "UIChatPreview.kingdomTextDisplay", new[] { typeof(UILabel) } },
		{ "UIChatPreview.allianceTextDisplay", new[] { typeof(UILabel) } }, { "UIChatPreview.languageTextDisplay", new[] { typeof(UILabel) } },
		{ "UIHeroEquipmentWindow.listing", new[] { typeof(UIPanel) } }, { "UIHeroEquipmentListing.scrollView", new[] { typeof(UIPanel) } },
		{ "UIUpgradeEquipmentOverlay.detailItemPrefab", new[] { typeof(UIWidget) } },
		{ "UIComponents.kingdomView", new[] { typeof(UIPanel), typeof(KingdomGridHandler), typeof(UIKingdomView) } },
		{ "UISelectMarchTroops.unitPrefab", new[] { typeof(UISelectMarchTroopsItem) } }, { "UISelectMarchTroops.presetName", new[] { typeof(BoxCollider) } },
		{ "UISelectMarchTroops.lordSelectorHolder", new[] { typeof(UILordSelectorTroopsMenu), typeof(BoxCollider) } },
		{ "UIQueueTimer.speedUpButton", new[] { typeof(UIWindowButton) } }, { "UIQueueTimer.freeVideoAdButton", new[] { typeof(UIWindowButton) } },
		{ "UIBarracksWindow.grid", new[] { typeof(UIGrid) } }, { "TrainTroopsDisplay.resourceGrid", new[] { typeof(UIGrid) } },
		{ "UIBarracksWindow.troopButtonGo", new[] { typeof(UITroopButton), typeof(UIButton), typeof(UIDragScrollView) } },
		{ "UIScripts.buildingInformationOverlay", new[] { typeof(UIPanel) } }, { "UIResearchTrees.researchPrefab", new[] { typeof(UIButton) } },
		{ "UILanguageSelector.languageButtonPrefab", new[] { typeof(UIWidget), typeof(UILanguageButton) } },
	};

	// Array fields ("Type.field") that the scene fills with that many new objects.
	static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
	{
		{ "UIDetailRow.rightValues", 2 },
	};

	// Children that the code finds by name under the object made for a field ("Type.field").
	static readonly Dictionary<string, (string, Type)[]> FieldChildren = new Dictionary<string, (string, Type)[]>
	{
		{ "UIComponents.cityViewTopMenu", new[] { ("Player Name", typeof(UILabel)), ("Gold", typeof(UILabel)), ("Food", typeof(UILabel)), ("Wood", typeof(UILabel)),
			("Stone", typeof(UILabel)), ("Iron", typeof(UILabel)), ("Silver", typeof(UILabel)) } },
		{ "UIDailyRewardsModal.twoButtons", new[] { ("Collect Button", typeof(UIButton)), ("Video Ad Button", typeof(UIButton)) } },
		{ "UIDailyRewardsModal.threeButtons", new[] { ("Collect Button", typeof(UIButton)), ("Video Ad Button", typeof(UIButton)), ("Like Button", typeof(UIButton)) } },
	};

	public static readonly List<GameObject> Roots = new List<GameObject>();

	public static GameManager Build()
	{
		EngineLoop.BeginSceneLoad();
		Roots.Clear();
		s_Prefabs = null;
		var root = Root("UI Root");
		var gmObject = new GameObject("GameManager");
		gmObject.transform.SetParent(root.transform);
		var gm = gmObject.AddComponent<GameManager>();

		var hosts = new Dictionary<string, GameObject>();
		FillHolders(gm, root, hosts, false);
		FillHolders(gm, root, hosts, true);
		WireChat(gm);
		WireMapTopMenu(gm.uiScripts.uiKingdomViewTopMenu);
		WireMarch(gm.uiScripts.uiSelectMarchTroops);
		WireAlliance(gm);
		WireAccounts(gm);
		WireLord(gm);
		WireQuestsAndItems(gm);
		WireStoreAndSettings(gm);
		// The general modal's close button hides it.
		Button(Child(gm.uiModals.generalModal.gameObject, "Close Button"), () => UIModal.Instance.Hide(gm.uiModals.generalModal.gameObject));

		var scroll = Child(root, "City View - Scroll View");
		scroll.AddComponent<UIPanel>();
		// The city scroll view centres on a tile (quest guide); the tiles of the centre are Urban, the outer ones Rural.
		scroll.AddComponent<UIScrollView>();
		gm.uiComponents.cityScrollView = scroll;
		gm.uiScripts.uiCenterChildCityView = scroll.AddComponent<UICenterOnChild>();
		gm.uiScripts.uiQuestHelper = scroll.AddComponent<UIQuestHelper>();
		var background = Child(root, "City View Background");
		Child(background, "Rural").AddComponent<UITexture>();
		Child(background, "Urban").AddComponent<UITexture>();
		var cityView = gm.uiScripts.uiCityView;
		if (cityView != null)
		{
			var tiles = new GameObject[CityTileCount];
			for (int i = 0; i < tiles.Length; i++)
			{
				tiles[i] = Child(scroll, "Tile " + (i + 1));
				// Tile 1 draws the walls' texture.
				tiles[i].AddComponent(i == 0 ? typeof(UITexture) : typeof(UIWidget));
				Fill(tiles[i], typeof(UICityTile), 0);
				Child(tiles[i], "Indicator Sprite").AddComponent<UISprite>();
				var highlight = Child(tiles[i], "Highlight");
				highlight.AddComponent<UISprite>();
				highlight.AddComponent<TweenAlpha>();
				highlight.SetActive(false);
				if (i > 0) tiles[i].tag = i < UrbanTileCount ? "Urban" : "Rural";
			}
			cityView.tiles = tiles;
			cityView.buildings = new Building[CityTileCount];
			WireCityBuildings(gm, scroll);
		}
		Root("Internet Reachability Verifier").AddComponent<InternetReachabilityVerifier>();
		Root("IAP Store Manager").AddComponent<IAPStoreManager>();
		Root("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
		EngineLoop.EndSceneLoad();
		return gm;
	}

	// First pass: windows, modals and components; second pass: the scripts, placed on their host where one exists.
	static void FillHolders(GameManager gm, GameObject root, Dictionary<string, GameObject> hosts, bool scripts)
	{
		foreach (var field in SerializedFields(typeof(GameManager)))
		{
			if (!field.FieldType.IsDefined(typeof(SerializableAttribute), false) || field.FieldType.Assembly != typeof(GameManager).Assembly) continue;
			var holder = field.GetValue(gm) ?? Activator.CreateInstance(field.FieldType);
			field.SetValue(gm, holder);
			bool isScripts = holder is UIScripts;
			if (isScripts != scripts) continue;
			var holderObject = Child(root, field.Name);
			bool hidden = holder is UIWindows || holder is UIModals;
			foreach (var f in SerializedFields(field.FieldType))
			{
				if (f.FieldType == typeof(KeyValuePair<string, GameObject>))
				{
					f.SetValue(holder, new KeyValuePair<string, GameObject>(f.Name, Child(holderObject, f.Name)));
					continue;
				}
				if (f.GetValue(holder) != null) continue;
				GameObject host = null;
				string hostName;
				if (isScripts && (hosts.TryGetValue(f.Name, out host) || (ScriptHosts.TryGetValue(f.Name, out hostName) && hosts.TryGetValue(hostName, out host))
					|| (f.Name.StartsWith("ui") && f.Name.Length > 2 && hosts.TryGetValue(char.ToLower(f.Name[2]) + f.Name.Substring(3), out host))))
				{
					f.SetValue(holder, Fill(host, f.FieldType, 0));
					continue;
				}
				var value = Create(holderObject, f.Name, f.FieldType, 0);
				if (value == null) continue;
				var go = value is Component c ? c.gameObject : (GameObject)value;
				if (hidden && f.Name != "cityView" && f.Name != "cityScrollView" && f.Name != "windowHolder") go.SetActive(false);
				// Each window has a back button that closes it and shows the one before.
				if (holder is UIWindows && !go.activeSelf) EventDelegate.Add(((UIButton)Fill(Child(go, "Back Button"), typeof(UIButton), 1)).onClick, UIWindow.GoBack);
				if (f.Name == "modalOverlay" || f.Name.EndsWith("Preloader") || f.Name == "splashScreen" || f.Name.StartsWith("kingdomView")) go.SetActive(false);
				hosts[f.Name] = go;
				if (isScripts) go.SetActive(false);
				f.SetValue(holder, value);
				Type[] extra;
				if (Extras.TryGetValue(f.Name, out extra) || FieldExtras.TryGetValue(field.FieldType.Name + "." + f.Name, out extra))
					foreach (var type in extra) Fill(go, type, 0);
				(string, Type)[] children;
				if (FieldChildren.TryGetValue(field.FieldType.Name + "." + f.Name, out children))
					foreach (var child in children) Fill(Child(go, child.Item1), child.Item2, 1);
			}
		}
	}

	// The map's top menu: jumps to the castle, the next landmark, the war zone and the KvK wonder.
	static void WireMapTopMenu(UIKingdomViewTopMenu menu)
	{
		Button(menu.jumpToKvKButton, menu.JumpToKvkWonder);
		foreach (var (name, jump) in new (string, EventDelegate.Callback)[] { ("castleButton", menu.CenterOnCastle), ("landmarkButton", menu.JumpToLandmark), ("warZoneButton", menu.JumpToWarZone) })
			Button(Child(menu.gameObject, name), jump);
	}

	// The march troop selector's buttons.
	static void WireMarch(UISelectMarchTroops selector)
	{
		EventDelegate.Add(selector.startMarchButton.onClick, selector.BeginMarch);
		EventDelegate.Add(selector.queueMaxButton.onClick, selector.QueueMax);
		EventDelegate.Add(selector.savePresetButton.onClick, selector.SaveMarchPreset);
		EventDelegate.Add(selector.resetPresetButton.onClick, selector.ResetMarchPreset);
	}

	// The gold button opens the store, the more button the options (languages) and FAQ; the texture handler's reference
	// atlases forward to a default atlas until it loads the one for the screen; the winter reward row comes from its
	// asset bundle.
	static void WireStoreAndSettings(GameManager gm)
	{
		gm.uiComponents.mainGoldButton.AddComponent<UIWindowButton>().window = gm.uiWindows.store;
		Child(gm.uiComponents.mainUi, "More Button").AddComponent<UIWindowButton>().window = gm.uiWindows.moreWindows;
		Child(gm.uiWindows.moreWindows.gameObject, "FAQ Button").AddComponent<UIWindowButton>().window = gm.uiWindows.faqOverlay;
		var textures = (TextureHandler)Fill(Root("Texture Handler"), typeof(TextureHandler), 0);
		foreach (var f in typeof(TextureHandler).GetFields())
			if (f.GetValue(textures) is Atlas atlas) atlas.Reference.replacement = Child(atlas.Reference.gameObject, "Default Atlas").AddComponent<UIAtlas>();
		// The daily reward modal's buttons collect the reward (plainly, after an ad or a like); its back button collects as
		// it closes.
		UIDailyRewardsModal daily = gm.uiScripts.uiDailyRewardsModal;
		foreach (UIWidget buttons in new[] { daily.twoButtons, daily.threeButtons })
		{
			EventDelegate.Add(buttons.transform.Find("Collect Button").GetComponent<UIButton>().onClick, daily.CollectDailyReward);
			EventDelegate.Add(buttons.transform.Find("Video Ad Button").GetComponent<UIButton>().onClick, daily.ShowVideoAd);
		}
		EventDelegate.Add(daily.threeButtons.transform.Find("Like Button").GetComponent<UIButton>().onClick, daily.LikeDailyReward);
		EventDelegate.Add(gm.uiWindows.dailyRewardsModal.transform.Find("Back Button").GetComponent<UIButton>().onClick, daily.CloseAndCollectDailyReward);
		var row = gm.uiComponents.winterAssetBundleRewardRow;
		var bundle = row.AddComponent<LoadAssetBundle>();
		bundle.assetBundleName = "promo_winter";
		bundle.assetName = "winter_reward_row";
		bundle.parentObject = row.AddComponent<UIWidget>();
	}

	// The chat: a tap on the preview opens the chat window, whose room toggles are its tabs (one on at a time), each
	// showing its room's view (a scroll view over the room's table); the language tooltip sits in the language view;
	// each chat line holds a coordinate link. The collect-gold button opens the window of the gold sent by friends.
	static void WireChat(GameManager gm)
	{
		UIChat chat = gm.uiScripts.uiChat;
		Fill(chat.chatEntry.messagePrefab.gameObject, typeof(UIChatMessage), 0);
		chat.chatEntry.messagePrefab.VipLabel.transform.SetParent(chat.chatEntry.messagePrefab.vipDecorator.transform);
		gm.uiComponents.chatPreview.AddComponent<UIWindowButton>().window = gm.uiWindows.chat;
		gm.uiComponents.collectGoldButton.AddComponent<UIWindowButton>().window = gm.uiWindows.collectGold;
		ChatView(chat.kingdomChatToggle, chat.chatEntry.kingdomChatTable).AddComponent<UIKingdomChat>().messagesTable = chat.chatEntry.kingdomChatTable;
		GameObject language = ChatView(chat.languageChatToggle, chat.chatEntry.languageChatTable);
		language.AddComponent<UILanguageChat>().messagesTable = chat.chatEntry.languageChatTable;
		chat.languageChatInfo.transform.SetParent(Child(language, "languageChatTooltip").transform);
		ChatView(chat.allianceChatToggle, chat.chatEntry.allianceChatTable).AddComponent<UIAllianceChat>().messagesTable = chat.chatEntry.allianceChatTable;
		GameObject link = Child(chat.chatEntry.messagePrefab.gameObject, "coordinates");
		link.AddComponent<BoxCollider>();
		link.AddComponent<ChatCoordinates>();
		// The player menu (a chat line's sender) blocks, unblocks, joins their alliance, applies to it and invites them.
		UIUserMenu menu = gm.uiScripts.uiUserMenu;
		foreach (var (button, action) in new (UIButton, EventDelegate.Callback)[] { (menu.blockUserButton, menu.BlockUser), (menu.unblockUserButton, menu.UnblockUser),
			(menu.joinAllianceButton, menu.JoinAlliance), (menu.applyToAllianceButton, menu.ApplyToAlliance), (menu.inviteInAllianceButton, menu.InviteInAlliance) })
			EventDelegate.Add(button.onClick, action);
	}

	static GameObject ChatView(UIToggle toggle, UITable table)
	{
		GameObject view = Child(table.transform.parent.gameObject, table.name.Replace("Table", "View"));
		view.AddComponent<UIPanel>();
		view.AddComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;
		table.transform.SetParent(view.transform);
		view.SetActive(false);
		toggle.group = 1;
		EventDelegate.Add(toggle.onChange, () => view.SetActive(toggle.value));
		return view;
	}

	// The join window holds the alliance list tab (rows copied from the row prefab into the tab's grid); the
	// alliance window opens its members window; the city's top menu opens the leaderboards (a tab button per ranking).
	static void WireAlliance(GameManager gm)
	{
		UIPanel tab = gm.uiWindows.joinAllianceTab;
		UIJoinAllianceTab join = tab.GetComponent<UIJoinAllianceTab>();
		InfiniteListPopulator list = tab.gameObject.AddComponent<InfiniteListPopulator>();
		list.table = join.grid;
		list.itemPrefab = join.allianceRowPrefab;
		list.itemPrefab.AddComponent<InfiniteItemBehavior>();
		// The row's apply button applies to its row's alliance (a copied row calls its own copy).
		UIJoinAllianceItem row = list.itemPrefab.GetComponent<UIJoinAllianceItem>();
		EventDelegate.Add(row.applyButton.onClick, row.ApplyToAlliance);
		tab.transform.SetParent(gm.uiWindows.joinAlliance.transform);
		tab.gameObject.SetActive(true);
		Child(gm.uiWindows.allianceProfile.gameObject, "membersButton").AddComponent<UIWindowButton>().window = gm.uiWindows.allianceMembersViews;

		GameObject boards = Child(gm.uiWindows.moreWindows.transform.parent.gameObject, "leaderboards");
		boards.SetActive(false);
		Child(gm.uiComponents.cityViewTopMenu, "leaderboardsButton").AddComponent<UIWindowButton>().window = boards.AddComponent<UIPanel>();
		Fill(boards, typeof(UILeaderboardList), 0);
		foreach (UILeaderboardButton.LeaderboardActionType action in Enum.GetValues(typeof(UILeaderboardButton.LeaderboardActionType)))
			foreach (UILeaderboardButton.LeaderboardRequestFor forWho in Enum.GetValues(typeof(UILeaderboardButton.LeaderboardRequestFor)))
			{
				GameObject button = Child(boards, action.ToString() + forWho);
				button.AddComponent<UILabel>();
				UILeaderboardButton board = button.AddComponent<UILeaderboardButton>();
				board.actionType = action;
				board.requestFor = forWho;
			}
	}

	// The Facebook modal's views sit in its container, each holding its own labels; the connectivity options
	// (connect/disconnect per account) sit in the more windows, which the city's top menu opens.
	static void WireAccounts(GameManager gm)
	{
		UIFacebookModal facebook = gm.uiModals.facebookModal;
		foreach (GameObject view in new[] { facebook.views.introView, facebook.views.selectAccountView, facebook.views.confirmView, facebook.views.succesfulConnectView, facebook.views.failedConnectView })
			view.transform.SetParent(facebook.container.transform);
		FBSelectAccountView select = facebook.fbSelectAccountView;
		foreach (UILabel label in new[] { select.mobileUsername, select.facebookName, select.mobilePower, select.facebookPower, select.mobileKingdom, select.facebookKingdom })
			label.transform.SetParent(facebook.views.selectAccountView.transform);
		FBConfirmView confirm = facebook.fbConfirmView;
		foreach (Component part in new Component[] { confirm.title, confirm.info1, confirm.info2, confirm.sourceName, confirm.sourceIcon })
			part.transform.SetParent(facebook.views.confirmView.transform);
		UIConnectivityOptions options = (UIConnectivityOptions)Fill(gm.uiScripts.uiMoreWindows.windows.connectivity.gameObject, typeof(UIConnectivityOptions), 0);
		Child(gm.uiComponents.cityViewTopMenu, "moreButton").AddComponent<UIWindowButton>().window = gm.uiWindows.moreWindows;
		Button(options.facebookConnectButton, options.ConnectFacebook);
		Button(options.facebookDisconnectButton, options.DisconnectFacebook);
		Button(Child(facebook.views.introView, "Connect Button"), facebook.IntroButtonOnClick);
		Button(options.googlePlayConnectButton, options.ConnectGooglePlay);
		Button(options.googlePlayDisconnectButton, options.DisconnectGooglePlay);
		// The e-mail account overlay signs in with its inputs and logs out.
		UIAccountOverlay account = gm.uiWindows.signInOverlay.GetComponent<UIAccountOverlay>();
		Button(Child(account.gameObject, "Sign In Button"), account.SignIn);
		Button(Child(account.gameObject, "Log Out Button"), account.LogOut);

		// The Google Play modal likewise; a button per step.
		UIGooglePlayModal googlePlay = gm.uiModals.GooglePlayModal;
		UIGooglePlayConnectModalView views = googlePlay.views;
		foreach (GameObject view in new[] { views.introView, views.selectAccountView, views.confirmView, views.newGameView, views.switchAccountView, views.loseAccountView })
			view.transform.SetParent(googlePlay.container.transform);
		GPSelectAccountView gpSelect = googlePlay.gpSelectAccountView;
		foreach (UILabel label in new[] { gpSelect.mobileUsername, gpSelect.googleplayName, gpSelect.mobilePower, gpSelect.googleplayPower, gpSelect.mobileKingdom, gpSelect.googleplayKingdom })
			label.transform.SetParent(views.selectAccountView.transform);
		GPConfirmView gpConfirm = googlePlay.gpConfirmView;
		foreach (Component part in new Component[] { gpConfirm.title, gpConfirm.info1, gpConfirm.info2, gpConfirm.sourceName, gpConfirm.sourceIcon })
			part.transform.SetParent(views.confirmView.transform);
		Button(Child(views.introView, "Connect Button"), googlePlay.IntroButtonOnClick);
		Button(Child(views.selectAccountView, "Mobile Button"), googlePlay.SelectMobileAccountOnClick);
		Button(Child(views.selectAccountView, "Google Play Button"), googlePlay.SelectGooglePlayAccountOnClick);
		Button(Child(views.confirmView, "Confirm Button"), googlePlay.ConfirmOnClick);
		Button(Child(views.loseAccountView, "Confirm Button"), googlePlay.LoseAccountOnClick);
		Button(Child(googlePlay.gameObject, "Close Button"), googlePlay.ClosePanel);
	}

	static void Button(GameObject go, EventDelegate.Callback onClick)
	{
		EventDelegate.Add(((UIButton)Fill(go, typeof(UIButton), 1)).onClick, onClick);
	}

	// The HUD avatar opens the lord's profile, which holds his equipment screen (item listing), the lord boosts button
	// and, in its change-avatar panel, the avatar picker (a tile per avatar); the bonus rows of the listing are detail rows.
	static void WireLord(GameManager gm)
	{
		gm.uiComponents.userAvatar.gameObject.AddComponent<UIWindowButton>().window = gm.uiWindows.userProfile;
		UIUserProfile profile = gm.uiWindows.userProfile.GetComponent<UIUserProfile>();
		profile.changeUserAvatarPanel.gameObject.SetActive(false);
		UISelectUserAvatar picker = (UISelectUserAvatar)Fill(profile.changeUserAvatarPanel.gameObject, typeof(UISelectUserAvatar), 0);
		gm.uiScripts.uiSelectUserAvatar = picker;
		foreach (User.AvatarType avatar in Enum.GetValues(typeof(User.AvatarType)))
		{
			GameObject tile = Child(picker.grid.gameObject, avatar.ToString());
			tile.AddComponent<UIWidget>();
			UIUserAvatar button = (UIUserAvatar)Fill(tile, typeof(UIUserAvatar), 0);
			button.selectedAvatar = avatar;
			button.avatarSprite.spriteName = "avatar_" + (int)avatar;
		}
		EventDelegate.Add(profile.heroLordBoostsButton.onClick, gm.uiScripts.buildingInformationOverlay.ShowHeroBoosts);
		// The skill points button opens the skill tree.
		profile.heroSkillPointsButton.gameObject.AddComponent<UIWindowButton>().window = gm.uiWindows.uiHeroSkillTree;
		UIHeroEquipmentListing listing = gm.uiScripts.uiHeroEquipmentWindow.listing;
		listing.gameObject.SetActive(false);
		Fill(listing.detailItemPrefab, typeof(UIDetailRow), 1);
		// The listing's buttons equip, remove, upgrade (the upgrade overlay, whose button starts it) and ask for help.
		Button(listing.equipButton, listing.OnEquipClick);
		Button(listing.removeButton, listing.OnRemoveClick);
		EventDelegate.Add(listing.upgradeButton.onClick, listing.OnUpgradeClick);
		EventDelegate.Add(listing.helpButton.onClick, listing.OnRequestHelp);
		EventDelegate.Add(gm.uiScripts.uiUpgradeEquipmentOverlay.upgradeButton.onClick, gm.uiScripts.uiUpgradeEquipmentOverlay.Upgrade);
	}

	// The quests button opens the quests window, which holds the quest lists and a tab per list; the quest details'
	// help button guides to the quest. The items window holds the owned items' and the shop's tabs (named as the
	// code reads them) and the resource items window a button per resource; HUD buttons open both.
	static void WireQuestsAndItems(GameManager gm)
	{
		UIWindows windows = gm.uiWindows;
		gm.uiComponents.questsButton.AddComponent<UIWindowButton>().window = windows.empireQuests;
		foreach (UIEmpireQuests.QuestsType type in Enum.GetValues(typeof(UIEmpireQuests.QuestsType)))
		{
			Child(windows.empireQuests.gameObject, type + " Tab").AddComponent<UIQuestsTypePicker>().QuestType = type;
		}
		foreach (UIPanel list in new[] { windows.cityQuests, windows.dailyQuests, windows.allianceQuests, windows.vipQuests })
		{
			list.transform.SetParent(windows.empireQuests.transform);
		}
		UIQuestDetails details = gm.uiScripts.uiQuestDetails;
		foreach (GameObject reward in new[] { details.Power, details.XP, details.Food, details.Stone, details.Iron, details.Wood, details.Silver })
		{
			reward.GetComponent<UILabel>().text = reward.name;
		}
		EventDelegate.Add(details.helpQuestButton.AddComponent<UIButton>().onClick, details.HelpQuest);
		details.collectButton.AddComponent<UIButton>();
		UIRecommendedQuest recommended = gm.uiComponents.highlightRecommendedQuest.GetComponent<UIRecommendedQuest>();
		recommended.arrow.SetActive(false);
		foreach (UIOnboarding marker in new[] { gm.uiComponents.uiOnboardingLumberCamp, gm.uiComponents.uiOnboardingUniversity, gm.uiComponents.uiOnboardingIronMine,
			gm.uiComponents.uiOnboardingHouse, gm.uiComponents.uiOnboardingBarracks, gm.uiComponents.uiOnboardingQuarry })
		{
			marker.gameObject.SetActive(false);
		}

		Child(gm.uiComponents.mainUi, "itemsButton").AddComponent<UIWindowButton>().window = windows.items;
		foreach (string side in new[] { "My Items - Tab Content", "Shop - Tab Content" })
		{
			GameObject content = Child(windows.items.gameObject, side);
			foreach (string tab in new[] { "1. Special", "2. Resources", "3. Speed Ups", "4. War", "5. Treasures" })
			{
				GameObject go = Child(content, tab);
				go.AddComponent<UIPanel>();
				UIItemsTabContent list = go.AddComponent<UIItemsTabContent>();
				list.scrollView = go.AddComponent<UIScrollView>();
				list.myItemPrefab = gm.uiScripts.uiItems.itemPrefab;
				list.storeItemPrefab = gm.uiScripts.uiItems.itemStorePrefab;
				Fill(go, typeof(UIItemsTabContent), 0);
			}
		}
		Child(gm.uiComponents.mainUi, "resourcesButton").AddComponent<UIWindowButton>().window = windows.resourcesItems;
		foreach (SetResourcesItemsResourceType.ResourceType type in Enum.GetValues(typeof(SetResourcesItemsResourceType.ResourceType)))
		{
			if (type != SetResourcesItemsResourceType.ResourceType.None)
				Child(windows.resourcesItems.gameObject, type.ToString()).AddComponent<SetResourcesItemsResourceType>().resourceType = type;
		}
	}

	// A tap on a city tile opens the building details window, which holds the barracks (its train menu opens over the
	// troop list; its training bar sits in the time display holder). A queue row is its own progress bar; the speed-up
	// window's video button plays the ad. The knights' building opens their overlay (a card per position); the march
	// screen's knight bar shows the hired knight. The building information overlay's tables have four value columns.
	static void WireCityBuildings(GameManager gm, GameObject scroll)
	{
		UIPanel details = gm.uiWindows.buildingDetails;
		foreach (GameObject tile in gm.uiScripts.uiCityView.tiles) tile.AddComponent<UIWindowButton>().window = details;
		UIBarracksWindow barracks = gm.uiScripts.uiBarracks;
		barracks.transform.SetParent(details.transform);
		barracks.gameObject.SetActive(true);
		UnityEngine.Object.DestroyImmediate(barracks.trainTroopsMenu);
		barracks.trainTroopsMenu = gm.uiScripts.uiTrainTroopsMenu.gameObject;
		barracks.trainTroopsMenu.transform.SetParent(barracks.transform);
		barracks.troopButtonGo.transform.SetParent(Prefabs.transform);
		UITroopButton troopButton = barracks.troopButtonGo.GetComponent<UITroopButton>();
		troopButton.lockedSprite.spriteName = "lock_icon";
		troopButton.lockedBackgroundSprite.spriteName = "locked_background";
		troopButton.lockedSprite.gameObject.SetActive(false);
		troopButton.lockedBackgroundSprite.gameObject.SetActive(false);
		barracks.timerDisplay.transform.SetParent(barracks.timeDisplayHolder.transform);
		barracks.timerDisplay.isDisplayOnly = true;
		foreach (UIQueueTimer row in new[] { barracks.timerDisplay, gm.uiScripts.uiQueue.timerPrefab })
		{
			UnityEngine.Object.DestroyImmediate(row.progressBar.gameObject);
			row.progressBar = (UIProgressBar)Fill(row.gameObject, typeof(UIProgressBar), 2);
			foreach (Component off in new Component[] { row.detailsButton, row.freeSpeedUpButton, row.requestHelpButton, row.freeVideoAdButton, row.loader.transform })
				off.gameObject.SetActive(false);
		}
		UISpeedUpItems speedUp = gm.uiWindows.speedUpItems.GetComponent<UISpeedUpItems>();
		EventDelegate.Add(speedUp.videoAdButton.onClick, speedUp.WatchVideoAd);
		TrainTroopsDisplay troops = gm.uiScripts.uiTrainTroopsMenu.troops;
		EventDelegate.Add(troops.trainButton.onClick, gm.uiScripts.uiTrainTroopsMenu.StartTrain);
		foreach (UILabel cost in new[] { troops.foodResourceAmount, troops.woodResourceAmount, troops.ironResourceAmount, troops.stoneResourceAmount, troops.silverResourceAmount })
			cost.transform.SetParent(Child(troops.resourceGrid, cost.name.Replace("ResourceAmount", "")).transform);

		GameObject overlay = Child(details.transform.parent.gameObject, "knightsSelectionOverlay");
		overlay.AddComponent<UIPanel>();
		UIKnightsSelectionOverlay knights = (UIKnightsSelectionOverlay)Fill(overlay, typeof(UIKnightsSelectionOverlay), 0);
		overlay.SetActive(false);
		knights.blockerLabel.transform.SetParent(knights.blocker.transform);
		foreach (var (name, card) in new[] { ("knight1", knights.knight1), ("knight2", knights.knight2), ("knight3", knights.knight3) })
		{
			GameObject holder = Child(overlay, name);
			foreach (Component part in new Component[] { card.hireButton, card.name, card.bonus, card.duration, card.cost, card.image })
				part.transform.SetParent(holder.transform);
		}
		GameObject building = Child(scroll, "Knight Building");
		building.AddComponent<UIWidget>();
		Fill(building, typeof(UIKnightBuilding), 0);
		building.AddComponent<UIWindowButton>().window = overlay.GetComponent<UIPanel>();
		UIKnightSelectorTroopsMenu selector = (UIKnightSelectorTroopsMenu)Fill(gm.uiScripts.uiSelectMarchTroops.knightSelectorHolder.gameObject, typeof(UIKnightSelectorTroopsMenu), 0);
		foreach (Component part in new Component[] { selector.knightName, selector.knightBonus, selector.knightTime, selector.knightAvatar })
			part.transform.SetParent(selector.hiredKnight.transform);

		UIBuildingInformationOverlay information = gm.uiScripts.buildingInformationOverlay;
		foreach (InformationView view in new[] { information.detailsView, information.bonusesView })
			foreach (UIDetailRow row in new[] { view.header, view.rowPrefab })
			{
				foreach (UILabel old in row.rightValues ?? new UILabel[0]) UnityEngine.Object.DestroyImmediate(old.gameObject);
				row.rightValues = new UILabel[4];
				for (int i = 0; i < row.rightValues.Length; i++) row.rightValues[i] = Child(row.gameObject, "rightValues " + i).AddComponent<UILabel>();
				Fill(row.gameObject, typeof(UIDetailRow), 0);
			}
	}

	// A new object named after the field, with the field's component, its own serialized fields filled in turn.
	static object Create(GameObject parent, string name, Type type, int depth)
	{
		if (type == typeof(GameObject))
		{
			var go = Child(parent, name);
			go.AddComponent<UILabel>();
			return go;
		}
		if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Component) || type == typeof(MonoBehaviour)
			|| type == typeof(Behaviour) || type == typeof(Transform) || type == typeof(GameManager)) return null;
		return Fill(Child(parent, name), type, depth);
	}

	static Component Fill(GameObject go, Type type, int depth)
	{
		var component = go.GetComponent(type) ?? go.AddComponent(type);
		if (component is UIButton) Child(go, "Label").AddComponent<UILabel>();
		if (component is UIProgressBar bar) bar.foregroundWidget = Child(go, "Foreground").AddComponent<UISprite>();
		if (depth < 2) FillFields(component, go, type, depth);
		return component;
	}

	// Serialized component and GameObject fields get new children; nested [Serializable] holders are filled in turn;
	// templates ("...Prefab") go under the inactive "Prefabs" root so that they stay out of the screens.
	static void FillFields(object owner, GameObject go, Type type, int depth)
	{
		foreach (var f in SerializedFields(type))
		{
			if (f.DeclaringType.Assembly != typeof(GameManager).Assembly || f.FieldType == type) continue;
			var current = f.GetValue(owner);
			if (f.FieldType.IsClass && f.FieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
			{
				if (current == null && f.FieldType.GetConstructor(Type.EmptyTypes) != null) f.SetValue(owner, current = Activator.CreateInstance(f.FieldType));
				if (current != null && depth < 2) FillFields(current, go, f.FieldType, depth + 1);
				continue;
			}
			if (current != null) continue;
			int length;
			if (f.FieldType.IsArray && ArrayLengths.TryGetValue(f.DeclaringType.Name + "." + f.Name, out length))
			{
				var array = Array.CreateInstance(f.FieldType.GetElementType(), length);
				for (int i = 0; i < length; i++) array.SetValue(Create(go, f.Name + " " + i, f.FieldType.GetElementType(), depth + 1), i);
				f.SetValue(owner, array);
				continue;
			}
			// A template is an asset of its own: its fields are filled as those of a holder's object, however deep it sits.
			bool template = f.Name.IndexOf("prefab", StringComparison.OrdinalIgnoreCase) >= 0;
			int level = template ? 1 : depth + 1;
			var value = Create(template ? Prefabs : go, f.Name, f.FieldType, level);
			if (value == null) continue;
			f.SetValue(owner, value);
			var made = value is Component c ? c.gameObject : (GameObject)value;
			Type[] extra;
			if (FieldExtras.TryGetValue(f.DeclaringType.Name + "." + f.Name, out extra))
				foreach (var t in extra) Fill(made, t, level);
			(string, Type)[] children;
			if (FieldChildren.TryGetValue(f.DeclaringType.Name + "." + f.Name, out children))
				foreach (var child in children) Fill(Child(made, child.Item1), child.Item2, level);
		}
	}

	static GameObject s_Prefabs;
	static GameObject Prefabs
	{
		get
		{
			if (!s_Prefabs) { s_Prefabs = Root("Prefabs"); s_Prefabs.SetActive(false); }
			return s_Prefabs;
		}
	}

	static IEnumerable<FieldInfo> SerializedFields(Type type)
	{
		for (var t = type; t != null && t != typeof(object); t = t.BaseType)
			foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(HideInInspector), false)
					&& !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
					yield return f;
	}

	static GameObject Root(string name)
	{
		var go = new GameObject(name);
		Roots.Add(go);
		return go;
	}

	static GameObject Child(GameObject parent, string name)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	// Finds an object by "A/B/C" path from the scene's roots, active or not.
	public static GameObject Find(string path)
	{
		var parts = path.Trim('/').Split('/');
		foreach (var t in AllTransforms())
		{
			if (t.name != parts[parts.Length - 1]) continue;
			var p = t;
			int i = parts.Length - 2;
			for (; i >= 0 && p.parent != null && p.parent.name == parts[i]; i--) p = p.parent;
			if (i < 0) return t.gameObject;
		}
		return null;
	}

	public static IEnumerable<Transform> AllTransforms()
	{
		var seen = new HashSet<Transform>();
		var stack = new Stack<Transform>();
		foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>()) if (t.parent == null) stack.Push(t);
		foreach (var go in Roots) if (go) stack.Push(go.transform);
		while (stack.Count > 0)
		{
			var t = stack.Pop();
			if (!seen.Add(t)) continue;
			yield return t;
			for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
		}
	}
}
