/*
 * Exposes localization terms as static read-only string properties: each getter passes a string
 * literal key to Get and returns exactly what Get returns. Nothing is cached or stored in this
 * code, so every read performs the lookup again, and the text a caller sees is whatever Get yields
 * at the moment of that read. Because the class is static and the call is unqualified, Get
 * resolves to a static member of ScriptLocalization itself. Entries are listed in alphabetical
 * order when letter case is ignored, so a new term slots in by its key. Each key literal is
 * spelled exactly like its property name.
 */
using UnityEngine;
#pragma warning disable 219
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Each property in this block holds no value of its own. Reading
		/// ScriptLocalization.ChanceToGetItems runs Get("ChanceToGetItems") and hands back the
		/// result unchanged. If Get returns null or an empty string, that is what the caller
		/// receives, because no fallback or default is applied here. The key is written as a
		/// separate literal, not derived with nameof, so renaming the property with a refactoring
		/// tool changes only the identifier. The literal stays the same, and the two then disagree
		/// until the string is edited by hand to match.
		/// </summary>
		public static string ChanceToGetItems { get {return Get("ChanceToGetItems");} }
		/// <summary>
		/// Short keys such as Change, Chat, City and Close follow the same rule as the long ones.
		/// The literal is the full key, with no prefix or namespace added before Get is called. So
		/// Change reads Get("Change") and nothing more.
		/// </summary>
		public static string Change { get {return Get("Change");} }
		public static string ChangeAllianceStatus { get {return Get("ChangeAllianceStatus");} }
		public static string ChangeCountryFlag { get {return Get("ChangeCountryFlag");} }
		public static string ChangeLanguage { get {return Get("ChangeLanguage");} }
		public static string ChangeName { get {return Get("ChangeName");} }
		/// <summary>
		/// Success and error texts for the same action are separate keys with separate properties.
		/// Code that reports an outcome chooses between ChangeNameErrorMessage and
		/// ChangeNameSuccessMessage itself, since nothing here branches on a result.
		/// </summary>
		public static string ChangeNameErrorMessage { get {return Get("ChangeNameErrorMessage");} }
		public static string ChangeNameSuccessMessage { get {return Get("ChangeNameSuccessMessage");} }
		public static string ChangePresetNameDescription { get {return Get("ChangePresetNameDescription");} }
		public static string ChangePresetNameTitle { get {return Get("ChangePresetNameTitle");} }
		public static string ChangeRank { get {return Get("ChangeRank");} }
		public static string CharsLeft { get {return Get("CharsLeft");} }
		public static string Chat { get {return Get("Chat");} }
		/// <summary>
		/// ChatDefaultMessage and ChatDefaultMessageOwner are two distinct keys even though one
		/// name is a prefix of the other. Each passes its own complete literal to Get.
		/// </summary>
		public static string ChatDefaultMessage { get {return Get("ChatDefaultMessage");} }
		public static string ChatDefaultMessageOwner { get {return Get("ChatDefaultMessageOwner");} }
		public static string ChatLanguageTabTooltip { get {return Get("ChatLanguageTabTooltip");} }
		/// <summary>
		/// The three ChatLoading keys differ only in their middle word: Alliance, Kingdom or
		/// Language. A caller that picks one according to which chat is open must map that choice
		/// to the matching property, because no member here takes the chat kind as an argument.
		/// </summary>
		public static string ChatLoadingAllianceChatMessage { get {return Get("ChatLoadingAllianceChatMessage");} }
		public static string ChatLoadingKingdomChatMessage { get {return Get("ChatLoadingKingdomChatMessage");} }
		public static string ChatLoadingLanguageChatMessage { get {return Get("ChatLoadingLanguageChatMessage");} }
		public static string Chests { get {return Get("Chests");} }
		/// <summary>
		/// Chinese, ChineseSimplified and ChineseTraditional are three independent keys. Reading
		/// one never reads the others.
		/// </summary>
		public static string Chinese { get {return Get("Chinese");} }
		public static string ChineseSimplified { get {return Get("ChineseSimplified");} }
		public static string ChineseTraditional { get {return Get("ChineseTraditional");} }
		public static string ChooseAllianceAcronym { get {return Get("ChooseAllianceAcronym");} }
		/// <summary>
		/// ChooseAlliancename and ChooseAllianceName differ only in the case of one letter. C#
		/// treats them as two separate identifiers, and each passes its own literal, so Get
		/// receives "ChooseAlliancename" from this line and "ChooseAllianceName" from the next.
		/// Which key a caller ends up using depends on the exact casing they type. Keep both the
		/// identifier and the literal as they stand when editing either line.
		/// </summary>
		public static string ChooseAlliancename { get {return Get("ChooseAlliancename");} }
		public static string ChooseAllianceName { get {return Get("ChooseAllianceName");} }
		public static string City { get {return Get("City");} }
		public static string CityBonuses { get {return Get("CityBonuses");} }
		/// <summary>
		/// The capacity keys differ only in the resource word: Food, Ore, Silver, Stone and Wood.
		/// For example, a resource named Stone maps by hand to CityStoneCapacity, which reads
		/// Get("CityStoneCapacity").
		/// </summary>
		public static string CityFoodCapacity { get {return Get("CityFoodCapacity");} }
		public static string CityOreCapacity { get {return Get("CityOreCapacity");} }
		public static string CityQuests { get {return Get("CityQuests");} }
		public static string CitySilverCapacity { get {return Get("CitySilverCapacity");} }
		public static string CityStoneCapacity { get {return Get("CityStoneCapacity");} }
		public static string CityWoodCapacity { get {return Get("CityWoodCapacity");} }
		public static string ClearAllButton { get {return Get("ClearAllButton");} }
		public static string ClearButton { get {return Get("ClearButton");} }
		public static string ClearExpiredGifts { get {return Get("ClearExpiredGifts");} }
		public static string Close { get {return Get("Close");} }
		public static string Closed { get {return Get("Closed");} }
		/// <summary>
		/// Getters are written as single-line bodies, not stored fields. A caller that copies the
		/// returned string into a label keeps the text from the time of that read, and later reads
		/// may give different text.
		/// </summary>
		public static string CloseGameMessagePopUp { get {return Get("CloseGameMessagePopUp");} }
		public static string CloseGameTitlePopUp { get {return Get("CloseGameTitlePopUp");} }
		public static string Collect { get {return Get("Collect");} }
		public static string CollectAll { get {return Get("CollectAll");} }
		public static string CollectAllQuestsButtonDescription { get {return Get("CollectAllQuestsButtonDescription");} }
		public static string CollectGifts { get {return Get("CollectGifts");} }
		public static string CollectGiftsInfoTip { get {return Get("CollectGiftsInfoTip");} }
		public static string CollectGiftsTitle { get {return Get("CollectGiftsTitle");} }
		/// <summary>
		/// The digits in CollectIn24Hours belong to the key string only. No number is computed or
		/// passed here, so any count shown to the player comes from the text that Get returns, not
		/// from this code.
		/// </summary>
		public static string CollectIn24Hours { get {return Get("CollectIn24Hours");} }
		public static string CollectReward { get {return Get("CollectReward");} }
		/// <summary>
		/// The CollectSecretGift keys for the button, the confirmation and the window are three
		/// separate lookups. A screen that shows all three calls Get three times.
		/// </summary>
		public static string CollectSecretGiftButton { get {return Get("CollectSecretGiftButton");} }
		public static string CollectSecretGiftConfirmation { get {return Get("CollectSecretGiftConfirmation");} }
		public static string CollectSecretGiftWindow { get {return Get("CollectSecretGiftWindow");} }
		public static string Combat { get {return Get("Combat");} }
		public static string ComingSoon { get {return Get("ComingSoon");} }
		public static string ComingSoonTooltip { get {return Get("ComingSoonTooltip");} }
		public static string CommonDailyQuest { get {return Get("CommonDailyQuest");} }
		public static string CompletedQuest { get {return Get("CompletedQuest");} }
		public static string CompletedQuests { get {return Get("CompletedQuests");} }
		public static string CompleteQuestButton { get {return Get("CompleteQuestButton");} }
		public static string ComposeNewMessageWindow { get {return Get("ComposeNewMessageWindow");} }
		public static string ConditionsNotMet { get {return Get("ConditionsNotMet");} }
		public static string Confirm { get {return Get("Confirm");} }
		/// <summary>
		/// ConfirmationAtackWonder is spelled the same way in the identifier and in the literal.
		/// Callers must use this exact spelling, and changing only one side makes the property pass
		/// a key that differs from its name.
		/// </summary>
		public static string ConfirmationAtackWonder { get {return Get("ConfirmationAtackWonder");} }
		public static string ConfirmationGetItemMessage { get {return Get("ConfirmationGetItemMessage");} }
		public static string ConfirmationGetItemTitle { get {return Get("ConfirmationGetItemTitle");} }
		public static string ConfirmPassword { get {return Get("ConfirmPassword");} }
		public static string Congratulations { get {return Get("Congratulations");} }
		public static string Connect { get {return Get("Connect");} }
		/// <summary>
		/// The key ConnectedSuccesfulInfo1 ends in a digit and is spelled the same in both places.
		/// As with every entry, the literal is the whole key, and the trailing 1 is just a
		/// character in it.
		/// </summary>
		public static string ConnectedSuccesfulInfo1 { get {return Get("ConnectedSuccesfulInfo1");} }
		public static string ConnectFacebookGameOptions { get {return Get("ConnectFacebookGameOptions");} }
		public static string ConnectGooglePlayGameOptions { get {return Get("ConnectGooglePlayGameOptions");} }
		public static string ConnectGooglePlayPopUp { get {return Get("ConnectGooglePlayPopUp");} }
		public static string ConnectivityMenu { get {return Get("ConnectivityMenu");} }
		public static string ConnectivityModalInfo1 { get {return Get("ConnectivityModalInfo1");} }
		public static string ConnectToFacebook { get {return Get("ConnectToFacebook");} }
		/// <summary>
		/// The ConnectToGoogle keys come in Title and Description pairs for three cases:
		/// LooseAccount, NewGame and OtherAccount. A dialog needs both properties from the same
		/// pair, read as two separate Get calls.
		/// </summary>
		public static string ConnectToGoogleLooseAccountDescription { get {return Get("ConnectToGoogleLooseAccountDescription");} }
		public static string ConnectToGoogleLooseAccountTitle { get {return Get("ConnectToGoogleLooseAccountTitle");} }
		public static string ConnectToGoogleNewGameDescription { get {return Get("ConnectToGoogleNewGameDescription");} }
		public static string ConnectToGoogleNewGameTitle { get {return Get("ConnectToGoogleNewGameTitle");} }
		public static string ConnectToGoogleOtherAccountDescription { get {return Get("ConnectToGoogleOtherAccountDescription");} }
		public static string ConnectToGoogleOtherAccountTitle { get {return Get("ConnectToGoogleOtherAccountTitle");} }
		public static string ConnectToGooglePlay { get {return Get("ConnectToGooglePlay");} }
		public static string ConstructBuildingRuralWindowTip { get {return Get("ConstructBuildingRuralWindowTip");} }
		public static string ConstructBuildingUrbanWindowTip { get {return Get("ConstructBuildingUrbanWindowTip");} }
		public static string ConstructBuildingWindowTitle { get {return Get("ConstructBuildingWindowTitle");} }
		/// <summary>
		/// These four identifiers start with a lowercase letter, and their literals keep that
		/// lowercase c. Rewriting the property name in PascalCase would break every caller that
		/// uses the current name. Changing the literal alone would send a different string to Get.
		/// </summary>
		public static string constructionSpeedBoosterDescription { get {return Get("constructionSpeedBoosterDescription");} }
		public static string constructionSpeedBoosterItemDescription { get {return Get("constructionSpeedBoosterItemDescription");} }
		public static string constructionSpeedBoosterItemTitle { get {return Get("constructionSpeedBoosterItemTitle");} }
		public static string constructionSpeedBoosterTitle { get {return Get("constructionSpeedBoosterTitle");} }
		/// <summary>
		/// The Contact keys mostly pair a Button text with a Description text for each topic:
		/// Feedback, LostAccount, PaymentIssues and ReportBug. Each half of a pair is its own
		/// lookup.
		/// </summary>
		public static string ContactFeedbackButton { get {return Get("ContactFeedbackButton");} }
		public static string ContactFeedbackDescription { get {return Get("ContactFeedbackDescription");} }
		public static string ContactLostAccountButton { get {return Get("ContactLostAccountButton");} }
		public static string ContactLostAccountDescription { get {return Get("ContactLostAccountDescription");} }
		public static string ContactPageSubtitle { get {return Get("ContactPageSubtitle");} }
		public static string ContactPageTitle { get {return Get("ContactPageTitle");} }
		public static string ContactPaymentIssuesButton { get {return Get("ContactPaymentIssuesButton");} }
		public static string ContactPaymentIssuesDescription { get {return Get("ContactPaymentIssuesDescription");} }
		public static string ContactPlayerMessageHelp { get {return Get("ContactPlayerMessageHelp");} }
		public static string ContactPlayerMessagePredefinedText { get {return Get("ContactPlayerMessagePredefinedText");} }
		public static string ContactReportBugButton { get {return Get("ContactReportBugButton");} }
		public static string ContactReportBugDescription { get {return Get("ContactReportBugDescription");} }
		public static string Continue { get {return Get("Continue");} }
		/// <summary>
		/// CoordinatesCopiedConfirmationText and CoordinatesCopiedConfirmationTitle sit in this
		/// order because "text" sorts before "title" when case is ignored. Their keys stay
		/// independent.
		/// </summary>
		public static string CoordinatesCopiedConfirmationText { get {return Get("CoordinatesCopiedConfirmationText");} }
		public static string CoordinatesCopiedConfirmationTitle { get {return Get("CoordinatesCopiedConfirmationTitle");} }
		public static string CopyButton { get {return Get("CopyButton");} }
		public static string Cost { get {return Get("Cost");} }
		public static string CostScouting { get {return Get("CostScouting");} }
		public static string CouponError { get {return Get("CouponError");} }
		public static string CouponMoreMenu { get {return Get("CouponMoreMenu");} }
		public static string CouponRewardsReceived { get {return Get("CouponRewardsReceived");} }
		/// <summary>
		/// CraftCategoryRecommenedQuest uses the same spelling for the identifier and the key
		/// literal. Callers must write it exactly this way.
		/// </summary>
		public static string CraftCategoryRecommenedQuest { get {return Get("CraftCategoryRecommenedQuest");} }
		public static string Create { get {return Get("Create");} }
		/// <summary>
		/// CreateAllianceAcronymLimits and CreateAllianceNameLimits return text only. No length
		/// check or limit is enforced by this code.
		/// </summary>
		public static string CreateAllianceAcronymLimits { get {return Get("CreateAllianceAcronymLimits");} }
		public static string CreateAllianceNameLimits { get {return Get("CreateAllianceNameLimits");} }
		public static string CreateBookmarkPopupChooseLabel { get {return Get("CreateBookmarkPopupChooseLabel");} }
		public static string CreateBookmarkPopupLocation { get {return Get("CreateBookmarkPopupLocation");} }
		public static string CreateBookmarkPopupTitle { get {return Get("CreateBookmarkPopupTitle");} }
		public static string CreateNewAccount { get {return Get("CreateNewAccount");} }
		public static string CrossPromoButton { get {return Get("CrossPromoButton");} }
		public static string CurrentEvent { get {return Get("CurrentEvent");} }
		public static string Czech { get {return Get("Czech");} }
		public static string DailyLoyaltyPoints { get {return Get("DailyLoyaltyPoints");} }
		public static string DailyQuest { get {return Get("DailyQuest");} }
		/// <summary>
		/// DailyQuestFinishedNotificationTitle and DailyQuestFinishedNotificationDescription are
		/// separate keys. Code that builds a notification fetches each one on its own.
		/// </summary>
		public static string DailyQuestFinishedNotificationDescription { get {return Get("DailyQuestFinishedNotificationDescription");} }
		public static string DailyQuestFinishedNotificationTitle { get {return Get("DailyQuestFinishedNotificationTitle");} }
		public static string DailyQuestRefreshQuestsTimer { get {return Get("DailyQuestRefreshQuestsTimer");} }
		public static string DailyQuests { get {return Get("DailyQuests");} }
		public static string DailyQuestStartButton { get {return Get("DailyQuestStartButton");} }
		public static string DailyQuestTip { get {return Get("DailyQuestTip");} }
		/// <summary>
		/// The key DailyReward2XButtonInfo contains the characters 2X as part of its text. It sorts
		/// before DailyRewardLikeButton because the digit 2 orders before any letter.
		/// </summary>
		public static string DailyReward2XButtonInfo { get {return Get("DailyReward2XButtonInfo");} }
		public static string DailyRewardLikeButton { get {return Get("DailyRewardLikeButton");} }
		public static string DailyRewardLikeFacebookWatchAdInfo { get {return Get("DailyRewardLikeFacebookWatchAdInfo");} }
		/// <summary>
		/// The push-notification keys, Subtitle and TickerText, are plain lookups like the rest.
		/// Any formatting or placeholder filling is left to the caller.
		/// </summary>
		public static string DailyRewardPushNotificationSubtitle { get {return Get("DailyRewardPushNotificationSubtitle");} }
		public static string DailyRewardPushNotificationTickerText { get {return Get("DailyRewardPushNotificationTickerText");} }
		public static string DailyRewards { get {return Get("DailyRewards");} }
		public static string DailyRewardsDaysInARow { get {return Get("DailyRewardsDaysInARow");} }
		public static string DailyRewardsInfoText { get {return Get("DailyRewardsInfoText");} }
		public static string DailyRewardWatchAdInfo { get {return Get("DailyRewardWatchAdInfo");} }
		/// <summary>
		/// Day and Days are two keys. Picking singular or plural by count is the caller's job,
		/// since no property here takes a number.
		/// </summary>
		public static string Danish { get {return Get("Danish");} }
		public static string Day { get {return Get("Day");} }
		public static string Days { get {return Get("Days");} }
		public static string Defeat { get {return Get("Defeat");} }
		public static string DefendAllianceHomePageMessage { get {return Get("DefendAllianceHomePageMessage");} }
		public static string DefendAllianceHomePageTitle { get {return Get("DefendAllianceHomePageTitle");} }
		/// <summary>
		/// Defender and DefenderName are distinct keys. The longer name sorts after the shorter
		/// because it extends it.
		/// </summary>
		public static string Defender { get {return Get("Defender");} }
		public static string DefenderName { get {return Get("DefenderName");} }
		public static string Delete { get {return Get("Delete");} }
		public static string DeleteBookmarkConfirmation { get {return Get("DeleteBookmarkConfirmation");} }
		public static string Demolish { get {return Get("Demolish");} }
		public static string DemolishPopUpTitle { get {return Get("DemolishPopUpTitle");} }
		public static string DemoteMembers { get {return Get("DemoteMembers");} }
		public static string Destination { get {return Get("Destination");} }
		public static string Downloading { get {return Get("Downloading");} }
		public static string Dragon { get {return Get("Dragon");} }
		public static string Draw { get {return Get("Draw");} }
		public static string Duration { get {return Get("Duration");} }
		public static string Dutch { get {return Get("Dutch");} }
		/// <summary>
		/// EasterChestkDescription keeps this spelling in both the identifier and the literal, so a
		/// caller that pairs it with EasterChestTitle must use exactly these two names.
		/// </summary>
		public static string EasterChestkDescription { get {return Get("EasterChestkDescription");} }
		public static string EasterChestTitle { get {return Get("EasterChestTitle");} }
		public static string EasterGift { get {return Get("EasterGift");} }
		public static string EasterPackDescription { get {return Get("EasterPackDescription");} }
		public static string EasterPackTitle { get {return Get("EasterPackTitle");} }
		public static string Economy { get {return Get("Economy");} }
		public static string EditBookmarkPopupTitle { get {return Get("EditBookmarkPopupTitle");} }
		/// <summary>
		/// The email keys return message text only. No address validation happens in this code, and
		/// EmailAddressNotValid is just the text for that message.
		/// </summary>
		public static string EmailAddressNotValid { get {return Get("EmailAddressNotValid");} }
		public static string EmailRegistration { get {return Get("EmailRegistration");} }
		public static string EmailRegistrationDescription { get {return Get("EmailRegistrationDescription");} }
		public static string EmailValidationPopupButton { get {return Get("EmailValidationPopupButton");} }
		public static string EmailValidationPopupDescription { get {return Get("EmailValidationPopupDescription");} }
		public static string EmailValidationPopupTitle { get {return Get("EmailValidationPopupTitle");} }
		/// <summary>
		/// The Embassy building texts come in Long, Name, Short and Tip variants, each reached
		/// through its own property and its own Get call.
		/// </summary>
		public static string EmbassyBuildingLongDescription { get {return Get("EmbassyBuildingLongDescription");} }
		public static string EmbassyBuildingName { get {return Get("EmbassyBuildingName");} }
		public static string EmbassyBuildingShortDescription { get {return Get("EmbassyBuildingShortDescription");} }
		public static string EmbassyBuildingTip { get {return Get("EmbassyBuildingTip");} }
		public static string EndsIn { get {return Get("EndsIn");} }
		public static string EnemyArmy { get {return Get("EnemyArmy");} }
		public static string EnemyLord { get {return Get("EnemyLord");} }
		public static string English { get {return Get("English");} }
		/// <summary>
		/// EnterCoordinates and EnterValidCoordinates are separate prompts. Nothing here checks
		/// coordinates, so choosing the second text after a failed entry is left to the caller.
		/// </summary>
		public static string EnterCityKingdomPop { get {return Get("EnterCityKingdomPop");} }
		public static string EnterCoordinates { get {return Get("EnterCoordinates");} }
		public static string EnterCouponMessage { get {return Get("EnterCouponMessage");} }
		public static string EnterCouponTitle { get {return Get("EnterCouponTitle");} }
		public static string EnterUserNewName { get {return Get("EnterUserNewName");} }
		public static string EnterValidCoordinates { get {return Get("EnterValidCoordinates");} }
		public static string EpicDailyQuest { get {return Get("EpicDailyQuest");} }
		/// <summary>
		/// The EquipHeroPreset keys sort before the Equipment entries because "equiph" comes before
		/// "equipm" when case is ignored.
		/// </summary>
		public static string EquipHeroPresetConfirmationDescription { get {return Get("EquipHeroPresetConfirmationDescription");} }
		public static string EquipHeroPresetItem { get {return Get("EquipHeroPresetItem");} }
		public static string EquipHeroPresetItemDescription { get {return Get("EquipHeroPresetItemDescription");} }
		/// <summary>
		/// This block holds six slot words, accessory, bodyarmor, boots, gauntlets, helmet and
		/// weapon, each numbered 1 through 6, for 36 properties in total. The number is part of the
		/// key literal, not an argument. For example, a caller that wants boots number 3 must
		/// select Equipment_boots3 itself, which then calls Get("Equipment_boots3"). Adding a
		/// seventh level would need a new property for each slot word.
		/// </summary>
		public static string Equipment_accessory1 { get {return Get("Equipment_accessory1");} }
		public static string Equipment_accessory2 { get {return Get("Equipment_accessory2");} }
		public static string Equipment_accessory3 { get {return Get("Equipment_accessory3");} }
		public static string Equipment_accessory4 { get {return Get("Equipment_accessory4");} }
		public static string Equipment_accessory5 { get {return Get("Equipment_accessory5");} }
		public static string Equipment_accessory6 { get {return Get("Equipment_accessory6");} }
		public static string Equipment_bodyarmor1 { get {return Get("Equipment_bodyarmor1");} }
		public static string Equipment_bodyarmor2 { get {return Get("Equipment_bodyarmor2");} }
		public static string Equipment_bodyarmor3 { get {return Get("Equipment_bodyarmor3");} }
		public static string Equipment_bodyarmor4 { get {return Get("Equipment_bodyarmor4");} }
		public static string Equipment_bodyarmor5 { get {return Get("Equipment_bodyarmor5");} }
		public static string Equipment_bodyarmor6 { get {return Get("Equipment_bodyarmor6");} }
		public static string Equipment_boots1 { get {return Get("Equipment_boots1");} }
		public static string Equipment_boots2 { get {return Get("Equipment_boots2");} }
		public static string Equipment_boots3 { get {return Get("Equipment_boots3");} }
		public static string Equipment_boots4 { get {return Get("Equipment_boots4");} }
		public static string Equipment_boots5 { get {return Get("Equipment_boots5");} }
		public static string Equipment_boots6 { get {return Get("Equipment_boots6");} }
		public static string Equipment_gauntlets1 { get {return Get("Equipment_gauntlets1");} }
		public static string Equipment_gauntlets2 { get {return Get("Equipment_gauntlets2");} }
		public static string Equipment_gauntlets3 { get {return Get("Equipment_gauntlets3");} }
		public static string Equipment_gauntlets4 { get {return Get("Equipment_gauntlets4");} }
		public static string Equipment_gauntlets5 { get {return Get("Equipment_gauntlets5");} }
		public static string Equipment_gauntlets6 { get {return Get("Equipment_gauntlets6");} }
		public static string Equipment_helmet1 { get {return Get("Equipment_helmet1");} }
		public static string Equipment_helmet2 { get {return Get("Equipment_helmet2");} }
		public static string Equipment_helmet3 { get {return Get("Equipment_helmet3");} }
		public static string Equipment_helmet4 { get {return Get("Equipment_helmet4");} }
		public static string Equipment_helmet5 { get {return Get("Equipment_helmet5");} }
		public static string Equipment_helmet6 { get {return Get("Equipment_helmet6");} }
		public static string Equipment_weapon1 { get {return Get("Equipment_weapon1");} }
		public static string Equipment_weapon2 { get {return Get("Equipment_weapon2");} }
		public static string Equipment_weapon3 { get {return Get("Equipment_weapon3");} }
		public static string Equipment_weapon4 { get {return Get("Equipment_weapon4");} }
		public static string Equipment_weapon5 { get {return Get("Equipment_weapon5");} }
		public static string Equipment_weapon6 { get {return Get("Equipment_weapon6");} }
		/// <summary>
		/// Casing is mixed among the chest keys. equipmentChestConstructionDescription,
		/// equipmentChestConstructionTitle and the Large, Medium and Small titles start lowercase,
		/// while EquipmentChestDescription starts uppercase. Each identifier and its literal use
		/// the same case.
		/// </summary>
		public static string equipmentChestConstructionDescription { get {return Get("equipmentChestConstructionDescription");} }
		public static string equipmentChestConstructionTitle { get {return Get("equipmentChestConstructionTitle");} }
		public static string EquipmentChestDescription { get {return Get("EquipmentChestDescription");} }
		public static string equipmentChestLargeTitle { get {return Get("equipmentChestLargeTitle");} }
		public static string equipmentChestMediumTitle { get {return Get("equipmentChestMediumTitle");} }
		public static string equipmentChestSmallTitle { get {return Get("equipmentChestSmallTitle");} }
		/// <summary>
		/// EquipmentEquipButton and EquipmentRemoveButton are separate keys. Swapping the label on
		/// a toggle means reading the other property.
		/// </summary>
		public static string EquipmentEquipButton { get {return Get("EquipmentEquipButton");} }
		public static string EquipmentItemReceived { get {return Get("EquipmentItemReceived");} }
		public static string EquipmentItemReceivedInfo { get {return Get("EquipmentItemReceivedInfo");} }
		public static string EquipmentMenuTip { get {return Get("EquipmentMenuTip");} }
		public static string EquipmentNoEquipmentText { get {return Get("EquipmentNoEquipmentText");} }
		public static string EquipmentOrSkillsMissingNotification { get {return Get("EquipmentOrSkillsMissingNotification");} }
		public static string EquipmentRemoveButton { get {return Get("EquipmentRemoveButton");} }
		public static string EquipmentReportDescription { get {return Get("EquipmentReportDescription");} }
		public static string EquipmentReportTitle { get {return Get("EquipmentReportTitle");} }
		public static string EquipmentsRequired { get {return Get("EquipmentsRequired");} }
		/// <summary>
		/// The six EquipmentType_ keys use the same slot words as the numbered Equipment_ block.
		/// For instance, "EquipmentType_" joined with "helmet" gives the same string as this
		/// block's helmet literal. No code here performs that join, though, so each type still has
		/// to be reached through its own property.
		/// </summary>
		public static string EquipmentType_accessory { get {return Get("EquipmentType_accessory");} }
		public static string EquipmentType_bodyarmor { get {return Get("EquipmentType_bodyarmor");} }
		public static string EquipmentType_boots { get {return Get("EquipmentType_boots");} }
		public static string EquipmentType_gauntlets { get {return Get("EquipmentType_gauntlets");} }
		public static string EquipmentType_helmet { get {return Get("EquipmentType_helmet");} }
		public static string EquipmentType_weapon { get {return Get("EquipmentType_weapon");} }
		/// <summary>
		/// Equipment upgrade texts come in two groups: in-app notification keys and
		/// push-notification keys. Both groups have Title entries, and each property is a separate
		/// lookup.
		/// </summary>
		public static string EquipmentUpgradedNotificationDescription { get {return Get("EquipmentUpgradedNotificationDescription");} }
		public static string EquipmentUpgradedNotificationTitle { get {return Get("EquipmentUpgradedNotificationTitle");} }
		public static string EquipmentUpgradedPushNotificationTickerText { get {return Get("EquipmentUpgradedPushNotificationTickerText");} }
		public static string EquipmentUpgradedPushNotificationTitle { get {return Get("EquipmentUpgradedPushNotificationTitle");} }
		/// <summary>
		/// The in-progress texts, ButtonText, PopupTitle, PopupDescription and ProcessBar, are four
		/// independent keys, even when they appear on the same screen.
		/// </summary>
		public static string EquipmentUpgradeInProgressButton { get {return Get("EquipmentUpgradeInProgressButton");} }
		public static string EquipmentUpgradeInProgressPopupDescription { get {return Get("EquipmentUpgradeInProgressPopupDescription");} }
		public static string EquipmentUpgradeInProgressPopupTitle { get {return Get("EquipmentUpgradeInProgressPopupTitle");} }
		public static string EquipmentUpgradeProcessBar { get {return Get("EquipmentUpgradeProcessBar");} }
		/// <summary>
		/// Error is a general key, while the ErrorWonder entries name specific cases. Mapping a
		/// particular failure to one of these properties happens outside this code.
		/// </summary>
		public static string Error { get {return Get("Error");} }
		public static string ErrorWindowCollectDailyBonus { get {return Get("ErrorWindowCollectDailyBonus");} }
		public static string ErrorWonderAlreadyConquered { get {return Get("ErrorWonderAlreadyConquered");} }
		public static string ErrorWonderAlreadyHeroInside { get {return Get("ErrorWonderAlreadyHeroInside");} }
		public static string ErrorWonderAlreadyRallied { get {return Get("ErrorWonderAlreadyRallied");} }
		public static string ErrorWonderCapacity { get {return Get("ErrorWonderCapacity");} }
		public static string ErrorWonderKingCannotLeaveAlliance { get {return Get("ErrorWonderKingCannotLeaveAlliance");} }
		public static string ErrorWonderKingCannotShield { get {return Get("ErrorWonderKingCannotShield");} }
		public static string ErrorWonderLost { get {return Get("ErrorWonderLost");} }
		public static string ErrorWonderReinforceLimit { get {return Get("ErrorWonderReinforceLimit");} }
		/// <summary>
		/// EstimatedTroopsScoutReport returns label text only. No estimate is computed here.
		/// </summary>
		public static string EstimatedTroopsScoutReport { get {return Get("EstimatedTroopsScoutReport");} }
		public static string Estonian { get {return Get("Estonian");} }
		public static string Event { get {return Get("Event");} }
		/// <summary>
		/// The EventGather keys differ only in the resource word, Food, Iron, Silver, Stone or
		/// Wood. For example, Iron maps by hand to EventGatherIron, which reads
		/// Get("EventGatherIron").
		/// </summary>
		public static string EventConstructionPower { get {return Get("EventConstructionPower");} }
		public static string EventGatherFood { get {return Get("EventGatherFood");} }
		public static string EventGatherIron { get {return Get("EventGatherIron");} }
		public static string EventGatherSilver { get {return Get("EventGatherSilver");} }
		public static string EventGatherStone { get {return Get("EventGatherStone");} }
		public static string EventGatherWood { get {return Get("EventGatherWood");} }
		public static string EventHistory { get {return Get("EventHistory");} }
		public static string EventHistoryButton { get {return Get("EventHistoryButton");} }
		/// <summary>
		/// EventInjure and EventKill each have tiers 1 to 4, and EventTrain has tiers 1 and 2 here.
		/// The tier number is a character inside the key, so code that selects by tier maps the
		/// number to a property itself. For example, tier 2 of kills is EventKillTier2, which reads
		/// Get("EventKillTier2").
		/// </summary>
		public static string EventInjureTier1 { get {return Get("EventInjureTier1");} }
		public static string EventInjureTier2 { get {return Get("EventInjureTier2");} }
		public static string EventInjureTier3 { get {return Get("EventInjureTier3");} }
		public static string EventInjureTier4 { get {return Get("EventInjureTier4");} }
		public static string EventKillTier1 { get {return Get("EventKillTier1");} }
		public static string EventKillTier2 { get {return Get("EventKillTier2");} }
		public static string EventKillTier3 { get {return Get("EventKillTier3");} }
		public static string EventKillTier4 { get {return Get("EventKillTier4");} }
		public static string EventLeaders { get {return Get("EventLeaders");} }
		public static string EventLeadersDescription { get {return Get("EventLeadersDescription");} }
		/// <summary>
		/// The EventName keys, Build, Challenge, Gather, Kill, Research and Train, are individual
		/// lookups. Nothing here converts an event type value into one of them.
		/// </summary>
		public static string EventNameBuild { get {return Get("EventNameBuild");} }
		public static string EventNameChallenge { get {return Get("EventNameChallenge");} }
		public static string EventNameGather { get {return Get("EventNameGather");} }
		public static string EventNameKill { get {return Get("EventNameKill");} }
		public static string EventNameResearch { get {return Get("EventNameResearch");} }
		public static string EventNameTrain { get {return Get("EventNameTrain");} }
		/// <summary>
		/// The prize message has plain and Top100 variants for both its title and its subtitle.
		/// EventPrizeTop100Message sorts after the EventPrizeMessage entries because "prizet"
		/// follows "prizem" when case is ignored.
		/// </summary>
		public static string EventPrizeMessage { get {return Get("EventPrizeMessage");} }
		public static string EventPrizeMessageSubtitle { get {return Get("EventPrizeMessageSubtitle");} }
		public static string EventPrizeMessageSubtitleTop100 { get {return Get("EventPrizeMessageSubtitleTop100");} }
		public static string EventPrizeMessageTitle { get {return Get("EventPrizeMessageTitle");} }
		public static string EventPrizeMessageTitleTop100 { get {return Get("EventPrizeMessageTitleTop100");} }
		public static string EventPrizeTop100Message { get {return Get("EventPrizeTop100Message");} }
		public static string EventResearchPower { get {return Get("EventResearchPower");} }
		public static string EventsDifficulty { get {return Get("EventsDifficulty");} }
		/// <summary>
		/// The difficulty labels Easy, Hard, Impossible and Normal are stored in alphabetical
		/// order, not in order of difficulty. Code that lists them by difficulty must supply its
		/// own ordering.
		/// </summary>
		public static string EventsDifficultyEasy { get {return Get("EventsDifficultyEasy");} }
		public static string EventsDifficultyHard { get {return Get("EventsDifficultyHard");} }
		public static string EventsDifficultyImpossible { get {return Get("EventsDifficultyImpossible");} }
		public static string EventsDifficultyNormal { get {return Get("EventsDifficultyNormal");} }
		public static string EventsWindowTitle { get {return Get("EventsWindowTitle");} }
		/// <summary>
		/// EventTooltip sorts after the EventsWindowTitle entry because "eventt" comes after
		/// "events" when case is ignored. Its getter works like every other one: it returns
		/// Get("EventTooltip") unchanged.
		/// </summary>
		public static string EventTooltip { get {return Get("EventTooltip");} }
		/// <summary>
		/// EventTrainTier1 and EventTrainTier2 close the list and follow the same pattern as the
		/// other entries. Each read calls Get with the literal key and returns its result without
		/// caching or substitution.
		/// </summary>
		public static string EventTrainTier1 { get {return Get("EventTrainTier1");} }
		public static string EventTrainTier2 { get {return Get("EventTrainTier2");} }
	}
}
