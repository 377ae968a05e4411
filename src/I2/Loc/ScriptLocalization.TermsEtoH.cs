/*
 * Maps localization term keys, from "EventTrainTier3" to "HeroSkillTroopHealthDebuff", onto
 * read-only static string properties of the partial ScriptLocalization class. Every getter passes
 * Get a string literal identical to its own property name and returns Get's result unchanged, so
 * callers write ScriptLocalization.GoldReward instead of repeating the key text. Nothing here
 * holds state or needs a call order, and each property read makes a fresh Get call. The properties
 * are kept in alphabetical order of key, ignoring letter case, so lowercase keys such as
 * "foodProductionBoosterTitle" sit among capitalized ones.
 */
#pragma warning disable 1591 // don't warn about the missing documentation
using UnityEngine;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// The trailing digit belongs to the key itself. EventTrainTier3 and EventTrainTier4 are
		/// two separate terms, and no tier number is passed to Get or substituted into the text
		/// here, so another tier would need its own property and its own literal.
		/// </summary>
		public static string EventTrainTier3
		{
			// Only a getter is defined, so the text cannot be assigned through this property. Each
			// read calls Get again with the same literal, and this class caches nothing. A string
			// a caller stores keeps whatever Get returned at that moment, and the property must be
			// read again to pick up a different result.
			get { return Get("EventTrainTier3"); }
		}

		public static string EventTrainTier4
		{
			get { return Get("EventTrainTier4"); }
		}

		/// <summary>
		/// The literal and the property name match character for character. Renaming only the
		/// property keeps the lookup intact. Editing only the literal changes which term is read,
		/// yet every caller still compiles, so such a change shows up only at run time.
		/// </summary>
		public static string Excalibur
		{
			get { return Get("Excalibur"); }
		}

		public static string ExpiredAllianceGift
		{
			get { return Get("ExpiredAllianceGift"); }
		}

		public static string ExpiredGoldGift
		{
			get { return Get("ExpiredGoldGift"); }
		}

		/// <summary>
		/// ExpiresIn takes no arguments, so the caller must combine any remaining time with the
		/// returned text. This getter does no formatting or placeholder substitution of its own.
		/// </summary>
		public static string ExpiresIn
		{
			get { return Get("ExpiresIn"); }
		}

		public static string ExtraMarchCapacity
		{
			get { return Get("ExtraMarchCapacity"); }
		}

		/// <summary>
		/// The Facebook keys for account, connect, invite, login, modal and select texts are
		/// grouped only by the alphabetical ordering. They share no logic, and each is an
		/// independent Get call with its own literal.
		/// </summary>
		public static string FacebookAccount
		{
			get { return Get("FacebookAccount"); }
		}

		public static string FacebookConnect
		{
			get { return Get("FacebookConnect"); }
		}

		/// <summary>
		/// The key is used exactly as the literal reads. A caller must reference the property with
		/// this exact spelling, because C# member names are matched exactly, and the literal must
		/// keep matching the stored term character for character.
		/// </summary>
		public static string FacebookConnectedSuccesfulInfo1
		{
			get { return Get("FacebookConnectedSuccesfulInfo1"); }
		}

		/// <summary>
		/// FacebookFailToConnectfulInfo1 and GooglePlayFailToConnectfulInfo1 further down follow
		/// the same naming pattern but are distinct keys. Changing the text behind one never
		/// affects the other.
		/// </summary>
		public static string FacebookFailToConnectfulInfo1
		{
			get { return Get("FacebookFailToConnectfulInfo1"); }
		}

		public static string FacebookInviteText
		{
			get { return Get("FacebookInviteText"); }
		}

		public static string FacebookInviteTitle
		{
			get { return Get("FacebookInviteTitle"); }
		}

		public static string FacebookLogin
		{
			get { return Get("FacebookLogin"); }
		}

		/// <summary>
		/// The Info2 suffix is part of the key string passed to Get, not an index argument. The
		/// getter requests exactly "FacebookModalInfo2" on every read.
		/// </summary>
		public static string FacebookModalInfo2
		{
			get { return Get("FacebookModalInfo2"); }
		}

		public static string FacebookSelectAccountInfoGold
		{
			get { return Get("FacebookSelectAccountInfoGold"); }
		}

		public static string FailedConnectedFacebook
		{
			get { return Get("FailedConnectedFacebook"); }
		}

		/// <summary>
		/// FailedConnectedGooglePlay sorts after FailedConnectedFacebook because 'F' precedes 'G'.
		/// Keeping that order lets a maintainer find a term, or see where a new one belongs, by its
		/// name alone.
		/// </summary>
		public static string FailedConnectedGooglePlay
		{
			get { return Get("FailedConnectedGooglePlay"); }
		}

		/// <summary>
		/// The four FarmBuilding entries (LongDescription, Name, ShortDescription, Tip) are
		/// separate keys for one building's texts. The same four suffixes recur for
		/// GoldMineBuilding and HallOfWarBuilding, each read through its own literal.
		/// </summary>
		public static string FarmBuildingLongDescription
		{
			get { return Get("FarmBuildingLongDescription"); }
		}

		public static string FarmBuildingName
		{
			get { return Get("FarmBuildingName"); }
		}

		public static string FarmBuildingShortDescription
		{
			get { return Get("FarmBuildingShortDescription"); }
		}

		public static string FarmBuildingTip
		{
			get { return Get("FarmBuildingTip"); }
		}

		/// <summary>
		/// Language names such as Faroese, Finnish, French, German, Greek and Hebrew go through the
		/// same Get call as interface text. The displayed form comes from whatever Get returns, not
		/// from any culture data in this class.
		/// </summary>
		public static string Faroese
		{
			get { return Get("Faroese"); }
		}

		/// <summary>
		/// The push notification texts come as Subtitle and TickerText pairs for FbGoldReceived,
		/// GatherMarchReturn and GoldGift. The two halves are separate keys, so updating one part
		/// of a notification leaves the other unchanged.
		/// </summary>
		public static string FbGoldReceivedPushNotificationSubtitle
		{
			get { return Get("FbGoldReceivedPushNotificationSubtitle"); }
		}

		public static string FbGoldReceivedPushNotificationTickerText
		{
			get { return Get("FbGoldReceivedPushNotificationTickerText"); }
		}

		public static string FeatureUnavailable
		{
			get { return Get("FeatureUnavailable"); }
		}

		/// <summary>
		/// FieldIsEmpty and FieldsEmpty are different keys with different texts. They sort in this
		/// order because, after the shared "Field", 'I' precedes 's' when case is ignored.
		/// </summary>
		public static string FieldIsEmpty
		{
			get { return Get("FieldIsEmpty"); }
		}

		public static string FieldsEmpty
		{
			get { return Get("FieldsEmpty"); }
		}

		public static string Finnish
		{
			get { return Get("Finnish"); }
		}

		public static string FirstKillMessage
		{
			get { return Get("FirstKillMessage"); }
		}

		public static string FirstKillMessageTitle
		{
			get { return Get("FirstKillMessageTitle"); }
		}

		/// <summary>
		/// The 10 in FlagEventHistoryTop10Players is literal key text. The getter neither takes nor
		/// inserts a player count.
		/// </summary>
		public static string FlagEventHistoryTop10Players
		{
			get { return Get("FlagEventHistoryTop10Players"); }
		}

		public static string FlagsEventFinished
		{
			get { return Get("FlagsEventFinished"); }
		}

		/// <summary>
		/// The "bis" suffix is simply part of the key, and it sorts like any other letters:
		/// "FlagsH" comes before "FlagsV".
		/// </summary>
		public static string FlagsHowItWorksWarRulesInfo2bis
		{
			get { return Get("FlagsHowItWorksWarRulesInfo2bis"); }
		}

		public static string FlagsVersus
		{
			get { return Get("FlagsVersus"); }
		}

		public static string FoodCapacity
		{
			get { return Get("FoodCapacity"); }
		}

		public static string FoodProduction
		{
			get { return Get("FoodProduction"); }
		}

		/// <summary>
		/// This key starts with a lowercase letter, and both the property name and the literal keep
		/// that casing. Under case-insensitive ordering, "foodProductionBooster..." falls after
		/// "FoodProduction", since a shorter shared prefix sorts first, and before "FoodResource",
		/// since 'P' precedes 'R'.
		/// </summary>
		public static string foodProductionBoosterDescription
		{
			get { return Get("foodProductionBoosterDescription"); }
		}

		public static string foodProductionBoosterItemDescription
		{
			get { return Get("foodProductionBoosterItemDescription"); }
		}

		public static string foodProductionBoosterItemTitle
		{
			get { return Get("foodProductionBoosterItemTitle"); }
		}

		public static string foodProductionBoosterTitle
		{
			get { return Get("foodProductionBoosterTitle"); }
		}

		public static string FoodResource
		{
			get { return Get("FoodResource"); }
		}

		public static string ForgotPassword
		{
			get { return Get("ForgotPassword"); }
		}

		public static string ForgotPasswordFailed
		{
			get { return Get("ForgotPasswordFailed"); }
		}

		public static string ForgotPasswordInfoText
		{
			get { return Get("ForgotPasswordInfoText"); }
		}

		public static string ForgotPasswordSuccesful
		{
			get { return Get("ForgotPasswordSuccesful"); }
		}

		public static string ForumMenu
		{
			get { return Get("ForumMenu"); }
		}

		/// <summary>
		/// Free, FreeGiftsFromMembers, FreeGold, FreeGoldReceived, FreeSpeedUp and
		/// FreeSpeedUpAvailableSpeedUpWindow show the ordering rule that a key which is a prefix of
		/// another comes first. After that, the next differing letter decides.
		/// </summary>
		public static string Free
		{
			get { return Get("Free"); }
		}

		public static string FreeGiftsFromMembers
		{
			get { return Get("FreeGiftsFromMembers"); }
		}

		public static string FreeGold
		{
			get { return Get("FreeGold"); }
		}

		public static string FreeGoldReceived
		{
			get { return Get("FreeGoldReceived"); }
		}

		public static string FreeSpeedUp
		{
			get { return Get("FreeSpeedUp"); }
		}

		public static string FreeSpeedUpAvailableSpeedUpWindow
		{
			get { return Get("FreeSpeedUpAvailableSpeedUpWindow"); }
		}

		/// <summary>
		/// French follows FreeSpeedUpAvailableSpeedUpWindow because the fourth letters compare 'e'
		/// before 'n'. FrequentlyAskedQuestionsSubtitle then follows French because 'n' precedes
		/// 'q'.
		/// </summary>
		public static string French
		{
			get { return Get("French"); }
		}

		public static string FrequentlyAskedQuestionsSubtitle
		{
			get { return Get("FrequentlyAskedQuestionsSubtitle"); }
		}

		public static string FriendIDSubtitle
		{
			get { return Get("FriendIDSubtitle"); }
		}

		public static string FriendIDTitle
		{
			get { return Get("FriendIDTitle"); }
		}

		public static string FriendSentGold
		{
			get { return Get("FriendSentGold"); }
		}

		public static string GameOptionsMenu
		{
			get { return Get("GameOptionsMenu"); }
		}

		public static string GameProgress
		{
			get { return Get("GameProgress"); }
		}

		public static string GameVersion
		{
			get { return Get("GameVersion"); }
		}

		public static string GarrisonJoinAlliance
		{
			get { return Get("GarrisonJoinAlliance"); }
		}

		public static string GarrisonMoreInformationToolTip
		{
			get { return Get("GarrisonMoreInformationToolTip"); }
		}

		public static string GarrisonNoBuildingMessage
		{
			get { return Get("GarrisonNoBuildingMessage"); }
		}

		public static string GarrisonNoBuildingTitle
		{
			get { return Get("GarrisonNoBuildingTitle"); }
		}

		public static string GatherExtraInfo
		{
			get { return Get("GatherExtraInfo"); }
		}

		public static string Gathering
		{
			get { return Get("Gathering"); }
		}

		public static string GatheringAt
		{
			get { return Get("GatheringAt"); }
		}

		/// <summary>
		/// The gatheringSpeedBooster keys repeat the lowercase-first pattern of the food booster
		/// keys, with four entries: Description, ItemDescription, ItemTitle and Title. They follow
		/// GatheringAt because 'A' precedes 'S' after the shared "Gathering".
		/// </summary>
		public static string gatheringSpeedBoosterDescription
		{
			get { return Get("gatheringSpeedBoosterDescription"); }
		}

		public static string gatheringSpeedBoosterItemDescription
		{
			get { return Get("gatheringSpeedBoosterItemDescription"); }
		}

		public static string gatheringSpeedBoosterItemTitle
		{
			get { return Get("gatheringSpeedBoosterItemTitle"); }
		}

		public static string gatheringSpeedBoosterTitle
		{
			get { return Get("gatheringSpeedBoosterTitle"); }
		}

		/// <summary>
		/// GatherMarchReturn keys sort after gatheringSpeedBoosterTitle because, after the shared
		/// "Gather", 'i' precedes 'M' when case is ignored.
		/// </summary>
		public static string GatherMarchReturnPushNotificationSubtitle
		{
			get { return Get("GatherMarchReturnPushNotificationSubtitle"); }
		}

		public static string GatherMarchReturnPushNotificationTickerText
		{
			get { return Get("GatherMarchReturnPushNotificationTickerText"); }
		}

		public static string GatherModalInfo
		{
			get { return Get("GatherModalInfo"); }
		}

		public static string GatherRecallMessage
		{
			get { return Get("GatherRecallMessage"); }
		}

		public static string GatherReturnMessage
		{
			get { return Get("GatherReturnMessage"); }
		}

		public static string German
		{
			get { return Get("German"); }
		}

		public static string GetFreeSpeedUpTimers
		{
			get { return Get("GetFreeSpeedUpTimers"); }
		}

		public static string GetItem
		{
			get { return Get("GetItem"); }
		}

		/// <summary>
		/// GiftAgainIn and GiftExpiresIn, like ExpiresIn, return text only. Whoever displays the
		/// string must supply any countdown value.
		/// </summary>
		public static string GiftAgainIn
		{
			get { return Get("GiftAgainIn"); }
		}

		public static string GiftAll
		{
			get { return Get("GiftAll"); }
		}

		public static string GiftExpiresIn
		{
			get { return Get("GiftExpiresIn"); }
		}

		public static string GiftFriends
		{
			get { return Get("GiftFriends"); }
		}

		public static string GiftLevel
		{
			get { return Get("GiftLevel"); }
		}

		public static string GiftNotCollectedText
		{
			get { return Get("GiftNotCollectedText"); }
		}

		public static string GiftOpenedTitle
		{
			get { return Get("GiftOpenedTitle"); }
		}

		public static string Gifts
		{
			get { return Get("Gifts"); }
		}

		public static string GiftsCollectedLimit
		{
			get { return Get("GiftsCollectedLimit"); }
		}

		public static string GiftYourFriends
		{
			get { return Get("GiftYourFriends"); }
		}

		public static string GiftYourFriendsInfoTip
		{
			get { return Get("GiftYourFriendsInfoTip"); }
		}

		/// <summary>
		/// Gold, Gold1000 and GoldenScroll show how digits sort: '1' comes before letters, so
		/// Gold1000 sits between Gold and GoldenScroll. The 1000 is key text, not an amount
		/// computed here.
		/// </summary>
		public static string Gold
		{
			get { return Get("Gold"); }
		}

		public static string Gold1000
		{
			get { return Get("Gold1000"); }
		}

		public static string GoldenScroll
		{
			get { return Get("GoldenScroll"); }
		}

		public static string GoldenScrollInformation
		{
			get { return Get("GoldenScrollInformation"); }
		}

		public static string GoldenScrollRequired
		{
			get { return Get("GoldenScrollRequired"); }
		}

		public static string GoldenScrollToolTip
		{
			get { return Get("GoldenScrollToolTip"); }
		}

		public static string GoldGatherModalInfo
		{
			get { return Get("GoldGatherModalInfo"); }
		}

		public static string GoldGatherModalProgress
		{
			get { return Get("GoldGatherModalProgress"); }
		}

		public static string GoldGiftAllianceEventPrize
		{
			get { return Get("GoldGiftAllianceEventPrize"); }
		}

		public static string GoldGiftCollected
		{
			get { return Get("GoldGiftCollected"); }
		}

		public static string GoldGiftPushNotificationSubtitle
		{
			get { return Get("GoldGiftPushNotificationSubtitle"); }
		}

		public static string GoldGiftPushNotificationTickerText
		{
			get { return Get("GoldGiftPushNotificationTickerText"); }
		}

		public static string GoldGiftsCollectedMessage
		{
			get { return Get("GoldGiftsCollectedMessage"); }
		}

		public static string GoldGiftsCollectedTitle
		{
			get { return Get("GoldGiftsCollectedTitle"); }
		}

		/// <summary>
		/// The singular and plural notification keys interleave under case-insensitive ordering.
		/// After the shared "GoldGiftSentNotification", 'M' precedes 's', which precedes 'T'. That
		/// gives the sequence Message, sMessage, sTitle, Title.
		/// </summary>
		public static string GoldGiftSentNotificationMessage
		{
			get { return Get("GoldGiftSentNotificationMessage"); }
		}

		public static string GoldGiftSentNotificationsMessage
		{
			get { return Get("GoldGiftSentNotificationsMessage"); }
		}

		public static string GoldGiftSentNotificationsTitle
		{
			get { return Get("GoldGiftSentNotificationsTitle"); }
		}

		public static string GoldGiftSentNotificationTitle
		{
			get { return Get("GoldGiftSentNotificationTitle"); }
		}

		public static string GoldMineBuildingLongDescription
		{
			get { return Get("GoldMineBuildingLongDescription"); }
		}

		public static string GoldMineBuildingName
		{
			get { return Get("GoldMineBuildingName"); }
		}

		public static string GoldMineBuildingShortDescription
		{
			get { return Get("GoldMineBuildingShortDescription"); }
		}

		public static string GoldMineBuildingTip
		{
			get { return Get("GoldMineBuildingTip"); }
		}

		public static string GoldMineConnectFB
		{
			get { return Get("GoldMineConnectFB"); }
		}

		public static string GoldMineErrorMessage
		{
			get { return Get("GoldMineErrorMessage"); }
		}

		public static string GoldMineErrorTitle
		{
			get { return Get("GoldMineErrorTitle"); }
		}

		public static string GoldMineGiftReceivedNotificationText
		{
			get { return Get("GoldMineGiftReceivedNotificationText"); }
		}

		public static string GoldMineGiftReceivedNotificationTitle
		{
			get { return Get("GoldMineGiftReceivedNotificationTitle"); }
		}

		public static string GoldMineInviteFriend
		{
			get { return Get("GoldMineInviteFriend"); }
		}

		public static string GoldPack
		{
			get { return Get("GoldPack"); }
		}

		public static string GoldReward
		{
			get { return Get("GoldReward"); }
		}

		/// <summary>
		/// GoldSpendConfirmationPopupCost and GoldSpendConfirmationPopupText are independent keys.
		/// No cost figure is passed to Get, so the caller must add any amount shown next to either
		/// text.
		/// </summary>
		public static string GoldSpendConfirmationPopupCost
		{
			get { return Get("GoldSpendConfirmationPopupCost"); }
		}

		public static string GoldSpendConfirmationPopupText
		{
			get { return Get("GoldSpendConfirmationPopupText"); }
		}

		public static string GoogleAchievements
		{
			get { return Get("GoogleAchievements"); }
		}

		public static string GoogleLeaderboards
		{
			get { return Get("GoogleLeaderboards"); }
		}

		public static string GooglePlayConnect
		{
			get { return Get("GooglePlayConnect"); }
		}

		public static string GooglePlayFailToConnectfulInfo1
		{
			get { return Get("GooglePlayFailToConnectfulInfo1"); }
		}

		public static string GooglePlayModalInfo2
		{
			get { return Get("GooglePlayModalInfo2"); }
		}

		/// <summary>
		/// GoogleQuestRewardCollected precedes GoogleQuests because, after the shared
		/// "GoogleQuest", 'R' precedes 's' when case is ignored.
		/// </summary>
		public static string GoogleQuestRewardCollected
		{
			get { return Get("GoogleQuestRewardCollected"); }
		}

		public static string GoogleQuests
		{
			get { return Get("GoogleQuests"); }
		}

		/// <summary>
		/// GoTo sorts after GoogleQuests because comparing "goo" with "got" puts 'o' before 't'.
		/// The capital 'T' in GoTo does not affect its placement.
		/// </summary>
		public static string GoTo
		{
			get { return Get("GoTo"); }
		}

		public static string GoToCoordinates
		{
			get { return Get("GoToCoordinates"); }
		}

		public static string GoToMyCityButtonCastlePopUp
		{
			get { return Get("GoToMyCityButtonCastlePopUp"); }
		}

		public static string GraveyardBuildingName
		{
			get { return Get("GraveyardBuildingName"); }
		}

		public static string Greek
		{
			get { return Get("Greek"); }
		}

		public static string GuideMeQuests
		{
			get { return Get("GuideMeQuests"); }
		}

		/// <summary>
		/// HallOfWarBuilding uses the same LongDescription, Name, ShortDescription and Tip suffixes
		/// as FarmBuilding and GoldMineBuilding. A new building following that set needs four
		/// properties, each inserted at its alphabetical place.
		/// </summary>
		public static string HallOfWarBuildingLongDescription
		{
			get { return Get("HallOfWarBuildingLongDescription"); }
		}

		public static string HallOfWarBuildingName
		{
			get { return Get("HallOfWarBuildingName"); }
		}

		public static string HallOfWarBuildingShortDescription
		{
			get { return Get("HallOfWarBuildingShortDescription"); }
		}

		public static string HallOfWarBuildingTip
		{
			get { return Get("HallOfWarBuildingTip"); }
		}

		/// <summary>
		/// The report subtitle keys separate attacking from being attacked, and gathering from
		/// non-gathering, as distinct terms. None of these getters takes a flag to choose between
		/// them, so the caller must pick the matching property.
		/// </summary>
		public static string HaveAttackedGatheringReportSubTitle
		{
			get { return Get("HaveAttackedGatheringReportSubTitle"); }
		}

		public static string HaveAttackedReportSubTitle
		{
			get { return Get("HaveAttackedReportSubTitle"); }
		}

		public static string HaveBeenAttackedGatheringReportSubTitle
		{
			get { return Get("HaveBeenAttackedGatheringReportSubTitle"); }
		}

		public static string HaveBeenAttackedReportSubTitle
		{
			get { return Get("HaveBeenAttackedReportSubTitle"); }
		}

		public static string HaveBeenScoutedReportMessage
		{
			get { return Get("HaveBeenScoutedReportMessage"); }
		}

		public static string HaveBeenScoutedReportTitle
		{
			get { return Get("HaveBeenScoutedReportTitle"); }
		}

		public static string HaveScouted
		{
			get { return Get("HaveScouted"); }
		}

		/// <summary>
		/// Heal, HealCapacity, HealingTroops and HealProgressBar follow the prefix rule and then
		/// compare 'C', 'i' and 'P'. Hebrew comes next because "hea" sorts before "heb".
		/// </summary>
		public static string Heal
		{
			get { return Get("Heal"); }
		}

		public static string HealCapacity
		{
			get { return Get("HealCapacity"); }
		}

		public static string HealingTroops
		{
			get { return Get("HealingTroops"); }
		}

		public static string HealProgressBar
		{
			get { return Get("HealProgressBar"); }
		}

		public static string Hebrew
		{
			get { return Get("Hebrew"); }
		}

		public static string Help
		{
			get { return Get("Help"); }
		}

		public static string HelpAll
		{
			get { return Get("HelpAll"); }
		}

		public static string HelpAllTitleWindow
		{
			get { return Get("HelpAllTitleWindow"); }
		}

		/// <summary>
		/// The help keys have separate request texts and timer texts for healing, research,
		/// building and equipment upgrades. Each is fetched independently, so a change to one never
		/// touches another.
		/// </summary>
		public static string HelpHealTroopsTimer
		{
			get { return Get("HelpHealTroopsTimer"); }
		}

		public static string HelpMenu
		{
			get { return Get("HelpMenu"); }
		}

		public static string HelpReceived
		{
			get { return Get("HelpReceived"); }
		}

		public static string HelpRequestBuilding
		{
			get { return Get("HelpRequestBuilding"); }
		}

		public static string HelpRequestEquipmentUpgrade
		{
			get { return Get("HelpRequestEquipmentUpgrade"); }
		}

		public static string HelpRequestHeal
		{
			get { return Get("HelpRequestHeal"); }
		}

		public static string HelpRequestResearch
		{
			get { return Get("HelpRequestResearch"); }
		}

		public static string HelpRequestsMenuDetails
		{
			get { return Get("HelpRequestsMenuDetails"); }
		}

		public static string HelpResearchTimer
		{
			get { return Get("HelpResearchTimer"); }
		}

		public static string HelpUpgradeBuildingTimer
		{
			get { return Get("HelpUpgradeBuildingTimer"); }
		}

		public static string HelpUpgradeEquipmentTimer
		{
			get { return Get("HelpUpgradeEquipmentTimer"); }
		}

		/// <summary>
		/// HeroItemsPack200Description precedes HeroItemsPack20Description because, after the
		/// shared "Pack20", '0' sorts before 'D'. The pack sizes are plain key text and are never
		/// parsed.
		/// </summary>
		public static string HeroItemsPack200Description
		{
			get { return Get("HeroItemsPack200Description"); }
		}

		public static string HeroItemsPack200Title
		{
			get { return Get("HeroItemsPack200Title"); }
		}

		public static string HeroItemsPack20Description
		{
			get { return Get("HeroItemsPack20Description"); }
		}

		public static string HeroItemsPack20Title
		{
			get { return Get("HeroItemsPack20Title"); }
		}

		public static string HeroLevel
		{
			get { return Get("HeroLevel"); }
		}

		/// <summary>
		/// HeroLevelUp40Pack10 sorts before HeroLevelUpPack95 because, after "HeroLevelUp", '4'
		/// precedes 'P'. Digits sort ahead of letters throughout the ordering.
		/// </summary>
		public static string HeroLevelUp40Pack10Description
		{
			get { return Get("HeroLevelUp40Pack10Description"); }
		}

		public static string HeroLevelUp40Pack10Title
		{
			get { return Get("HeroLevelUp40Pack10Title"); }
		}

		public static string HeroLevelUpPack95Description
		{
			get { return Get("HeroLevelUpPack95Description"); }
		}

		public static string HeroLevelUpPack95Title
		{
			get { return Get("HeroLevelUpPack95Title"); }
		}

		public static string HeroPreset
		{
			get { return Get("HeroPreset"); }
		}

		public static string HeroPresetsWindowTitle
		{
			get { return Get("HeroPresetsWindowTitle"); }
		}

		public static string HeroPresetWindowDescription
		{
			get { return Get("HeroPresetWindowDescription"); }
		}

		/// <summary>
		/// Many of the HeroSkill keys that follow share a pattern: a base name, optional numbered
		/// variants 2 and 3, and a ToolTip key for each. Numbered variants and their tooltips come
		/// before the base tooltip; for example, HeroSkillFoodProduction3ToolTip precedes
		/// HeroSkillFoodProductionToolTip because '3' precedes 'T'.
		/// </summary>
		public static string HeroSkillAllResources
		{
			get { return Get("HeroSkillAllResources"); }
		}

		public static string HeroSkillCavalryAttack
		{
			get { return Get("HeroSkillCavalryAttack"); }
		}

		/// <summary>
		/// HeroSkillCavalryAttack2 is a distinct term, not a second parameter to the CavalryAttack
		/// term. Another variant would need its own property and literal.
		/// </summary>
		public static string HeroSkillCavalryAttack2
		{
			get { return Get("HeroSkillCavalryAttack2"); }
		}

		public static string HeroSkillCavalryAttack2ToolTip
		{
			get { return Get("HeroSkillCavalryAttack2ToolTip"); }
		}

		public static string HeroSkillCavalryAttackToolTip
		{
			get { return Get("HeroSkillCavalryAttackToolTip"); }
		}

		public static string HeroSkillCavalryDefense
		{
			get { return Get("HeroSkillCavalryDefense"); }
		}

		public static string HeroSkillCavalryDefenseToolTip
		{
			get { return Get("HeroSkillCavalryDefenseToolTip"); }
		}

		public static string HeroSkillCavalryHealth
		{
			get { return Get("HeroSkillCavalryHealth"); }
		}

		public static string HeroSkillCavalryHealthToolTip
		{
			get { return Get("HeroSkillCavalryHealthToolTip"); }
		}

		public static string HeroSkillConstruction
		{
			get { return Get("HeroSkillConstruction"); }
		}

		public static string HeroSkillConstruction2
		{
			get { return Get("HeroSkillConstruction2"); }
		}

		public static string HeroSkillConstruction2ToolTip
		{
			get { return Get("HeroSkillConstruction2ToolTip"); }
		}

		public static string HeroSkillConstructionToolTip
		{
			get { return Get("HeroSkillConstructionToolTip"); }
		}

		public static string HeroSkillFoodProduction
		{
			get { return Get("HeroSkillFoodProduction"); }
		}

		public static string HeroSkillFoodProduction2
		{
			get { return Get("HeroSkillFoodProduction2"); }
		}

		public static string HeroSkillFoodProduction2ToolTip
		{
			get { return Get("HeroSkillFoodProduction2ToolTip"); }
		}

		public static string HeroSkillFoodProduction3
		{
			get { return Get("HeroSkillFoodProduction3"); }
		}

		public static string HeroSkillFoodProduction3ToolTip
		{
			get { return Get("HeroSkillFoodProduction3ToolTip"); }
		}

		public static string HeroSkillFoodProductionToolTip
		{
			get { return Get("HeroSkillFoodProductionToolTip"); }
		}

		public static string HeroSkillGathering
		{
			get { return Get("HeroSkillGathering"); }
		}

		public static string HeroSkillGathering2
		{
			get { return Get("HeroSkillGathering2"); }
		}

		public static string HeroSkillGathering2ToolTip
		{
			get { return Get("HeroSkillGathering2ToolTip"); }
		}

		public static string HeroSkillGatheringToolTip
		{
			get { return Get("HeroSkillGatheringToolTip"); }
		}

		public static string HeroSkillInfantryAttack
		{
			get { return Get("HeroSkillInfantryAttack"); }
		}

		public static string HeroSkillInfantryAttack2
		{
			get { return Get("HeroSkillInfantryAttack2"); }
		}

		public static string HeroSkillInfantryAttack2ToolTip
		{
			get { return Get("HeroSkillInfantryAttack2ToolTip"); }
		}

		public static string HeroSkillInfantryAttackToolTip
		{
			get { return Get("HeroSkillInfantryAttackToolTip"); }
		}

		public static string HeroSkillInfantryDefense
		{
			get { return Get("HeroSkillInfantryDefense"); }
		}

		public static string HeroSkillInfantryDefenseToolTip
		{
			get { return Get("HeroSkillInfantryDefenseToolTip"); }
		}

		public static string HeroSkillInfantryHealth
		{
			get { return Get("HeroSkillInfantryHealth"); }
		}

		public static string HeroSkillInfantryHealthToolTip
		{
			get { return Get("HeroSkillInfantryHealthToolTip"); }
		}

		/// <summary>
		/// The production skills for iron, silver and stone, like food, each have a base key,
		/// variants 2 and 3, and a tooltip for each. That makes six properties per resource, each
		/// read independently.
		/// </summary>
		public static string HeroSkillIronProduction
		{
			get { return Get("HeroSkillIronProduction"); }
		}

		public static string HeroSkillIronProduction2
		{
			get { return Get("HeroSkillIronProduction2"); }
		}

		public static string HeroSkillIronProduction2ToolTip
		{
			get { return Get("HeroSkillIronProduction2ToolTip"); }
		}

		public static string HeroSkillIronProduction3
		{
			get { return Get("HeroSkillIronProduction3"); }
		}

		public static string HeroSkillIronProduction3ToolTip
		{
			get { return Get("HeroSkillIronProduction3ToolTip"); }
		}

		public static string HeroSkillIronProductionToolTip
		{
			get { return Get("HeroSkillIronProductionToolTip"); }
		}

		public static string HeroSkillMarchSize
		{
			get { return Get("HeroSkillMarchSize"); }
		}

		public static string HeroSkillMarchSpeed
		{
			get { return Get("HeroSkillMarchSpeed"); }
		}

		public static string HeroSkillMarchSpeedToolTip
		{
			get { return Get("HeroSkillMarchSpeedToolTip"); }
		}

		public static string HeroSkillMonsterMarchSpeed
		{
			get { return Get("HeroSkillMonsterMarchSpeed"); }
		}

		public static string HeroSkillMonsterMarchSpeedToolTip
		{
			get { return Get("HeroSkillMonsterMarchSpeedToolTip"); }
		}

		/// <summary>
		/// This literal ends in "Tooltip" with a lowercase 't', unlike the "ToolTip" keys around
		/// it. The literal must match the stored term exactly as written, and callers must use the
		/// property name with the same casing, because C# identifiers are case-sensitive.
		/// </summary>
		public static string HeroSkillRallyMarchSpeedDebuff
		{
			get { return Get("HeroSkillRallyMarchSpeedDebuff"); }
		}

		public static string HeroSkillRallyMarchSpeedDebuffTooltip
		{
			get { return Get("HeroSkillRallyMarchSpeedDebuffTooltip"); }
		}

		public static string HeroSkillRallyTroopAttack
		{
			get { return Get("HeroSkillRallyTroopAttack"); }
		}

		public static string HeroSkillRallyTroopAttackTooltip
		{
			get { return Get("HeroSkillRallyTroopAttackTooltip"); }
		}

		public static string HeroSkillRangedAttack
		{
			get { return Get("HeroSkillRangedAttack"); }
		}

		public static string HeroSkillRangedAttack2
		{
			get { return Get("HeroSkillRangedAttack2"); }
		}

		public static string HeroSkillRangedAttack2ToolTip
		{
			get { return Get("HeroSkillRangedAttack2ToolTip"); }
		}

		public static string HeroSkillRangedAttackToolTip
		{
			get { return Get("HeroSkillRangedAttackToolTip"); }
		}

		public static string HeroSkillRangedDefense
		{
			get { return Get("HeroSkillRangedDefense"); }
		}

		public static string HeroSkillRangedDefenseToolTip
		{
			get { return Get("HeroSkillRangedDefenseToolTip"); }
		}

		public static string HeroSkillRangedHealth
		{
			get { return Get("HeroSkillRangedHealth"); }
		}

		public static string HeroSkillRangedHealthToolTip
		{
			get { return Get("HeroSkillRangedHealthToolTip"); }
		}

		public static string HeroSkillResearch
		{
			get { return Get("HeroSkillResearch"); }
		}

		public static string HeroSkillResearch2
		{
			get { return Get("HeroSkillResearch2"); }
		}

		public static string HeroSkillResearch2ToolTip
		{
			get { return Get("HeroSkillResearch2ToolTip"); }
		}

		public static string HeroSkillResearchToolTip
		{
			get { return Get("HeroSkillResearchToolTip"); }
		}

		public static string HeroSkillResourceCapacity
		{
			get { return Get("HeroSkillResourceCapacity"); }
		}

		public static string HeroSkillResourceCapacityToolTip
		{
			get { return Get("HeroSkillResourceCapacityToolTip"); }
		}

		public static string HeroSkillSiegeAttack
		{
			get { return Get("HeroSkillSiegeAttack"); }
		}

		public static string HeroSkillSiegeAttack2
		{
			get { return Get("HeroSkillSiegeAttack2"); }
		}

		public static string HeroSkillSiegeAttack2ToolTip
		{
			get { return Get("HeroSkillSiegeAttack2ToolTip"); }
		}

		public static string HeroSkillSiegeAttackToolTip
		{
			get { return Get("HeroSkillSiegeAttackToolTip"); }
		}

		public static string HeroSkillSilverProduction
		{
			get { return Get("HeroSkillSilverProduction"); }
		}

		public static string HeroSkillSilverProduction2
		{
			get { return Get("HeroSkillSilverProduction2"); }
		}

		public static string HeroSkillSilverProduction2ToolTip
		{
			get { return Get("HeroSkillSilverProduction2ToolTip"); }
		}

		public static string HeroSkillSilverProduction3
		{
			get { return Get("HeroSkillSilverProduction3"); }
		}

		public static string HeroSkillSilverProduction3ToolTip
		{
			get { return Get("HeroSkillSilverProduction3ToolTip"); }
		}

		public static string HeroSkillSilverProductionToolTip
		{
			get { return Get("HeroSkillSilverProductionToolTip"); }
		}

		public static string HeroSkillStoneProduction
		{
			get { return Get("HeroSkillStoneProduction"); }
		}

		public static string HeroSkillStoneProduction2
		{
			get { return Get("HeroSkillStoneProduction2"); }
		}

		public static string HeroSkillStoneProduction2ToolTip
		{
			get { return Get("HeroSkillStoneProduction2ToolTip"); }
		}

		public static string HeroSkillStoneProduction3
		{
			get { return Get("HeroSkillStoneProduction3"); }
		}

		public static string HeroSkillStoneProduction3ToolTip
		{
			get { return Get("HeroSkillStoneProduction3ToolTip"); }
		}

		public static string HeroSkillStoneProductionToolTip
		{
			get { return Get("HeroSkillStoneProductionToolTip"); }
		}

		/// <summary>
		/// HeroSkillTradeMarchSpeed sorts before the Trap keys because "trad" comes before "trap".
		/// The Trap keys in turn come before the Troop keys because 'a' precedes 'o'.
		/// </summary>
		public static string HeroSkillTradeMarchSpeed
		{
			get { return Get("HeroSkillTradeMarchSpeed"); }
		}

		public static string HeroSkillTrapAttack
		{
			get { return Get("HeroSkillTrapAttack"); }
		}

		public static string HeroSkillTrapAttack2
		{
			get { return Get("HeroSkillTrapAttack2"); }
		}

		public static string HeroSkillTrapAttack2ToolTip
		{
			get { return Get("HeroSkillTrapAttack2ToolTip"); }
		}

		public static string HeroSkillTrapAttackToolTip
		{
			get { return Get("HeroSkillTrapAttackToolTip"); }
		}

		public static string HeroSkillTrapBuilding
		{
			get { return Get("HeroSkillTrapBuilding"); }
		}

		public static string HeroSkillTrapBuilding2
		{
			get { return Get("HeroSkillTrapBuilding2"); }
		}

		public static string HeroSkillTrapBuilding2ToolTip
		{
			get { return Get("HeroSkillTrapBuilding2ToolTip"); }
		}

		public static string HeroSkillTrapBuildingToolTip
		{
			get { return Get("HeroSkillTrapBuildingToolTip"); }
		}

		public static string HeroSkillTroopAttack
		{
			get { return Get("HeroSkillTroopAttack"); }
		}

		public static string HeroSkillTroopAttack2
		{
			get { return Get("HeroSkillTroopAttack2"); }
		}

		public static string HeroSkillTroopAttack2ToolTip
		{
			get { return Get("HeroSkillTroopAttack2ToolTip"); }
		}

		/// <summary>
		/// The Debuff keys for troop attack, defense and health sort after the numbered variant 2
		/// and before ToolTip, because 'D' lies between '2' and 'T' under case-insensitive
		/// comparison.
		/// </summary>
		public static string HeroSkillTroopAttackDebuff
		{
			get { return Get("HeroSkillTroopAttackDebuff"); }
		}

		public static string HeroSkillTroopAttackDebuffToolTip
		{
			get { return Get("HeroSkillTroopAttackDebuffToolTip"); }
		}

		public static string HeroSkillTroopAttackToolTip
		{
			get { return Get("HeroSkillTroopAttackToolTip"); }
		}

		public static string HeroSkillTroopDefense
		{
			get { return Get("HeroSkillTroopDefense"); }
		}

		public static string HeroSkillTroopDefense2
		{
			get { return Get("HeroSkillTroopDefense2"); }
		}

		public static string HeroSkillTroopDefense2ToolTip
		{
			get { return Get("HeroSkillTroopDefense2ToolTip"); }
		}

		public static string HeroSkillTroopDefenseDebuff
		{
			get { return Get("HeroSkillTroopDefenseDebuff"); }
		}

		public static string HeroSkillTroopDefenseDebuffToolTip
		{
			get { return Get("HeroSkillTroopDefenseDebuffToolTip"); }
		}

		public static string HeroSkillTroopDefenseToolTip
		{
			get { return Get("HeroSkillTroopDefenseToolTip"); }
		}

		public static string HeroSkillTroopHealth
		{
			get { return Get("HeroSkillTroopHealth"); }
		}

		public static string HeroSkillTroopHealth2
		{
			get { return Get("HeroSkillTroopHealth2"); }
		}

		public static string HeroSkillTroopHealth2ToolTip
		{
			get { return Get("HeroSkillTroopHealth2ToolTip"); }
		}

		/// <summary>
		/// This is the last property in the block. A new term that sorts after this key belongs at
		/// the end, and any other term goes at its alphabetical place, so the case-insensitive
		/// order holds across the whole list.
		/// </summary>
		public static string HeroSkillTroopHealthDebuff
		{
			get { return Get("HeroSkillTroopHealthDebuff"); }
		}

	}
}
