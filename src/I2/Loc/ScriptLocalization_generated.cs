/*
 * Exposes localized text entries as read-only static string properties, each of which passes one
 * fixed key string to Get and returns whatever Get returns. No state is held here: no property has
 * a backing field, so every read makes a fresh Get call. Callers need no setup order beyond what
 * Get itself needs. Each key is the property's own name written as a string literal, except where
 * the key holds a hyphen, which a C# identifier cannot. The class is partial, so these members
 * join ScriptLocalization's other declarations to form one static type.
 */
namespace I2.Loc {
  public static partial class ScriptLocalization {



    /// <summary>
    /// Every member below follows this shape: a getter-only property whose body is a single Get
    /// call with a constant key. Reading ScriptLocalization.MarketplaceNoAlliance twice therefore
    /// calls Get("MarketplaceNoAlliance") twice, and each read reflects what Get returns at that
    /// moment. Because the class is static, callers always go through the type name and never
    /// through an instance.
    /// </summary>
    public static string MarketplaceNoAlliance { get { return Get("MarketplaceNoAlliance"); } }



    /// <summary>
    /// Members run in case-insensitive alphabetical order of their keys. For example,
    /// "MaterialsFound" follows "MarketplaceNoAlliance" because r sorts before t at the third
    /// character. Keeping a new entry in that position makes it easy to find next to its
    /// neighbours.
    /// </summary>
    public static string MaterialsFound { get { return Get("MaterialsFound"); } }



    public static string MaxAllianceHelp { get { return Get("MaxAllianceHelp"); } }



    /// <summary>
    /// MaxAllianceHelp comes before this entry because a sorts before i after the shared "Max". The
    /// MaxMarch entries come after the Maximum entries because i sorts before m.
    /// </summary>
    public static string MaximumBookmarkSlotsNotificationDescription { get { return Get("MaximumBookmarkSlotsNotificationDescription"); } }



    public static string MaximumBookmarkSlotsNotificationTitle { get { return Get("MaximumBookmarkSlotsNotificationTitle"); } }



    /// <summary>
    /// The title and its description are separate keys, so a caller that shows both reads two
    /// properties and makes two Get calls.
    /// </summary>
    public static string MaxMarchCapacityReached { get { return Get("MaxMarchCapacityReached"); } }



    public static string MaxMarchCapacityReachedDescription { get { return Get("MaxMarchCapacityReachedDescription"); } }



    public static string MaxReferralsReachedError { get { return Get("MaxReferralsReachedError"); } }



    public static string MaxStaminaErrorDescription { get { return Get("MaxStaminaErrorDescription"); } }



    public static string MaxStaminaErrorTitle { get { return Get("MaxStaminaErrorTitle"); } }



    public static string Members { get { return Get("Members"); } }



    public static string MembersStats { get { return Get("MembersStats"); } }



    public static string MessageName { get { return Get("MessageName"); } }



    public static string MessageNotSentNotificationMessage { get { return Get("MessageNotSentNotificationMessage"); } }



    public static string MessageNotSentNotificationTitle { get { return Get("MessageNotSentNotificationTitle"); } }



    public static string Military { get { return Get("Military"); } }



    public static string MilitaryResearches { get { return Get("MilitaryResearches"); } }



    /// <summary>
    /// Minute and Minutes are independent keys, and neither property takes a count. Choosing
    /// singular or plural for a given number is left entirely to the caller.
    /// </summary>
    public static string Minute { get { return Get("Minute"); } }



    public static string Minutes { get { return Get("Minutes"); } }



    public static string MiscellaneousQuests { get { return Get("MiscellaneousQuests"); } }



    public static string MonsterLevelNotReached { get { return Get("MonsterLevelNotReached"); } }



    public static string MonsterLevelTitlePopUp { get { return Get("MonsterLevelTitlePopUp"); } }



    public static string MonsterReportDefeatMessage { get { return Get("MonsterReportDefeatMessage"); } }



    public static string MonsterReportTitle { get { return Get("MonsterReportTitle"); } }



    /// <summary>
    /// More, MoreButton and MoreButtonMenu share a prefix but each passes its whole literal. No key
    /// is built by joining parts, so a change to one never affects the others.
    /// </summary>
    public static string More { get { return Get("More"); } }



    public static string MoreButton { get { return Get("MoreButton"); } }



    public static string MoreButtonMenu { get { return Get("MoreButtonMenu"); } }



    public static string MoreGames { get { return Get("MoreGames"); } }



    public static string MoreInformation { get { return Get("MoreInformation"); } }



    public static string MoreInformationTitleWindow { get { return Get("MoreInformationTitleWindow"); } }



    public static string MoreRewardsButton { get { return Get("MoreRewardsButton"); } }



    public static string Music { get { return Get("Music"); } }



    public static string MyAllianceRankLeaderboard { get { return Get("MyAllianceRankLeaderboard"); } }



    public static string MyItems { get { return Get("MyItems"); } }



    public static string MyPoints { get { return Get("MyPoints"); } }



    public static string MyRankLeaderboard { get { return Get("MyRankLeaderboard"); } }



    public static string NameTaken { get { return Get("NameTaken"); } }



    public static string NeedMoreGoldDescription { get { return Get("NeedMoreGoldDescription"); } }



    public static string NeedMoreGoldTitle { get { return Get("NeedMoreGoldTitle"); } }



    public static string NewFeaturesPushNotificationSubtitle { get { return Get("NewFeaturesPushNotificationSubtitle"); } }



    public static string NewFeaturesPushNotificationTickerText { get { return Get("NewFeaturesPushNotificationTickerText"); } }



    public static string NewGameConfirmation { get { return Get("NewGameConfirmation"); } }



    public static string NewPlayerPackDescription { get { return Get("NewPlayerPackDescription"); } }



    public static string NewPlayerPackTitle { get { return Get("NewPlayerPackTitle"); } }



    public static string NextRank { get { return Get("NextRank"); } }



    /// <summary>
    /// Even very short keys such as "No" go through the same single Get call. The result depends
    /// only on the literal, not on the surrounding members.
    /// </summary>
    public static string No { get { return Get("No"); } }



    public static string NoAllianceQuestsAvailable { get { return Get("NoAllianceQuestsAvailable"); } }



    public static string NoApplications { get { return Get("NoApplications"); } }



    public static string NoBlockedUsers { get { return Get("NoBlockedUsers"); } }



    public static string NoBookmarkItemAvailableInformation { get { return Get("NoBookmarkItemAvailableInformation"); } }



    public static string NoBookmarksNotice { get { return Get("NoBookmarksNotice"); } }



    public static string NoBookmarksOfThisTypeNotice { get { return Get("NoBookmarksOfThisTypeNotice"); } }



    public static string NoBuildingMessageMoreMenu { get { return Get("NoBuildingMessageMoreMenu"); } }



    public static string NoBuildingTitleMoreMenu { get { return Get("NoBuildingTitleMoreMenu"); } }



    /// <summary>
    /// The key literal matches the property name character for character, "Bulding" spelling
    /// included. Renaming only the property keeps the same lookup. Editing only the literal changes
    /// which entry Get receives while callers keep using the old name.
    /// </summary>
    public static string NoBuldingDescription { get { return Get("NoBuldingDescription"); } }



    public static string NoBuldingTitle { get { return Get("NoBuldingTitle"); } }



    public static string NoDailyQuestsAvailable { get { return Get("NoDailyQuestsAvailable"); } }



    public static string NoDefenseRalliesActive { get { return Get("NoDefenseRalliesActive"); } }



    public static string NoDefenseRalliesActiveToolTip { get { return Get("NoDefenseRalliesActiveToolTip"); } }



    public static string NoEquipHeroPresetItem { get { return Get("NoEquipHeroPresetItem"); } }



    public static string NoEventUserMessage { get { return Get("NoEventUserMessage"); } }



    public static string NoGoldMine { get { return Get("NoGoldMine"); } }



    public static string NoIncomingMarchTowardsCastle { get { return Get("NoIncomingMarchTowardsCastle"); } }



    public static string NoInjuredTroops { get { return Get("NoInjuredTroops"); } }



    public static string NoInternetConnectionDescription { get { return Get("NoInternetConnectionDescription"); } }



    public static string NoInternetConnectionTitle { get { return Get("NoInternetConnectionTitle"); } }



    public static string NoInvites { get { return Get("NoInvites"); } }



    public static string NoItems { get { return Get("NoItems"); } }



    public static string NoItemsToBuy { get { return Get("NoItemsToBuy"); } }



    public static string NoLord { get { return Get("NoLord"); } }



    public static string NoMail { get { return Get("NoMail"); } }



    public static string NoMaterialsFound { get { return Get("NoMaterialsFound"); } }



    public static string NoReferralsText { get { return Get("NoReferralsText"); } }



    public static string NoReinforcements { get { return Get("NoReinforcements"); } }



    public static string NoReinforcementsToolTip { get { return Get("NoReinforcementsToolTip"); } }



    public static string NoReports { get { return Get("NoReports"); } }



    public static string NoResetHeroPresetItem { get { return Get("NoResetHeroPresetItem"); } }



    public static string NoResetMarchPresetItem { get { return Get("NoResetMarchPresetItem"); } }



    public static string NoResourceGatheringReportText { get { return Get("NoResourceGatheringReportText"); } }



    public static string NoResults { get { return Get("NoResults"); } }



    /// <summary>
    /// This entry falls between NoResults and NoShieldInForestPopupText because the ordering
    /// ignores case. "nore" sorts before "norw" at the fourth letter, and "norw" sorts before
    /// "nosh" at the third.
    /// </summary>
    public static string Norwegian { get { return Get("Norwegian"); } }

    public static string NoShieldInForestPopupText { get { return Get("NoShieldInForestPopupText"); } }

    public static string NoShieldInForestPopupTitle { get { return Get("NoShieldInForestPopupTitle"); } }

    public static string NoSkillPointToSpend { get { return Get("NoSkillPointToSpend"); } }



    public static string NoTeleportItemsMessage { get { return Get("NoTeleportItemsMessage"); } }



    public static string NoTeleportItemsTitle { get { return Get("NoTeleportItemsTitle"); } }



    /// <summary>
    /// NotEnoughGold follows the NoTeleport entries because, after the shared "note", l sorts
    /// before n. The capital T in "Not" carries no weight in the order.
    /// </summary>
    public static string NotEnoughGold { get { return Get("NotEnoughGold"); } }



    public static string NotEnoughGoldGoToStoreToPurchase { get { return Get("NotEnoughGoldGoToStoreToPurchase"); } }



    public static string NotEnoughResources { get { return Get("NotEnoughResources"); } }



    public static string NotEnoughSilver { get { return Get("NotEnoughSilver"); } }



    public static string NotEnoughSilverDescription { get { return Get("NotEnoughSilverDescription"); } }



    public static string NotEnoughStamina { get { return Get("NotEnoughStamina"); } }



    public static string Notice { get { return Get("Notice"); } }



    /// <summary>
    /// The digits here are literal characters of the key. The getter does no arithmetic or
    /// formatting with them, and any number shown to the user comes from whatever Get returns.
    /// </summary>
    public static string Notice100Gold { get { return Get("Notice100Gold"); } }



    public static string NotificationHeroPresetEquipFail { get { return Get("NotificationHeroPresetEquipFail"); } }

    public static string NotificationWonderCapturedText { get { return Get("NotificationWonderCapturedText"); } }

    public static string NotificationWonderCapturedTitle { get { return Get("NotificationWonderCapturedTitle"); } }

    public static string NotificationWonderContestedText { get { return Get("NotificationWonderContestedText"); } }

    public static string NotificationWonderContestedTitle { get { return Get("NotificationWonderContestedTitle"); } }

    public static string NotificationWonderProtectedText { get { return Get("NotificationWonderProtectedText"); } }

    public static string NotificationWonderProtectedTitle { get { return Get("NotificationWonderProtectedTitle"); } }

    public static string NotificationWonderTitleIssuedText { get { return Get("NotificationWonderTitleIssuedText"); } }

    public static string NotificationWonderTitleIssuedTitle { get { return Get("NotificationWonderTitleIssuedTitle"); } }



    public static string NoTradeHouseMessage { get { return Get("NoTradeHouseMessage"); } }



    public static string NoTradeHouseTitle { get { return Get("NoTradeHouseTitle"); } }



    public static string NoTroops { get { return Get("NoTroops"); } }



    public static string NoTroopsToHeal { get { return Get("NoTroopsToHeal"); } }



    public static string NoUserToHelp { get { return Get("NoUserToHelp"); } }



    public static string NoVipQuestsAvailable { get { return Get("NoVipQuestsAvailable"); } }



    public static string NoWarRalliesActive { get { return Get("NoWarRalliesActive"); } }



    public static string NoWarRalliesActiveToolTip { get { return Get("NoWarRalliesActiveToolTip"); } }



    public static string NumberOfTeleportsAvailable { get { return Get("NumberOfTeleportsAvailable"); } }



    public static string Occupy { get { return Get("Occupy"); } }



    public static string Off { get { return Get("Off"); } }



    public static string Ogre { get { return Get("Ogre"); } }



    /// <summary>
    /// Ok and OK are distinct members, which C# allows because identifiers are case-sensitive. They
    /// pass different literals, "Ok" and "OK", so a caller must pick the exact spelling of the
    /// entry it wants.
    /// </summary>
    public static string Ok { get { return Get("Ok"); } }



    public static string OK { get { return Get("OK"); } }



    /// <summary>
    /// On and Off are separate keys with no boolean parameter. A caller displaying a toggle state
    /// chooses which property to read.
    /// </summary>
    public static string On { get { return Get("On"); } }



    public static string OnboardingResearchStep1Description { get { return Get("OnboardingResearchStep1Description"); } }



    public static string OnboardingResearchStep2Description { get { return Get("OnboardingResearchStep2Description"); } }



    public static string OnboardingResearchStep3Description { get { return Get("OnboardingResearchStep3Description"); } }



    /// <summary>
    /// OnboardingStep10Text1 and OnboardingStep12Text1 sit before OnboardingStep1Text1 because
    /// digits compare as characters. After "Step1", the characters 0 and 2 sort before t.
    /// </summary>
    public static string OnboardingStep10Text1 { get { return Get("OnboardingStep10Text1"); } }



    public static string OnboardingStep12Text1 { get { return Get("OnboardingStep12Text1"); } }



    public static string OnboardingStep1Text1 { get { return Get("OnboardingStep1Text1"); } }



    public static string OnboardingStep1Text2 { get { return Get("OnboardingStep1Text2"); } }



    public static string OnboardingStep2Text1 { get { return Get("OnboardingStep2Text1"); } }



    public static string OnboardingStep6Text1 { get { return Get("OnboardingStep6Text1"); } }



    public static string OnboardingStep7Text1 { get { return Get("OnboardingStep7Text1"); } }



    public static string OnboardingTrainStep1Description { get { return Get("OnboardingTrainStep1Description"); } }



    public static string OnboardingTrainStep2Description { get { return Get("OnboardingTrainStep2Description"); } }



    public static string OneMinuteSpeedUp { get { return Get("OneMinuteSpeedUp"); } }



    public static string OneMinuteSpeedUpTooltip { get { return Get("OneMinuteSpeedUpTooltip"); } }



    public static string OneRallyMarchMessage { get { return Get("OneRallyMarchMessage"); } }



    public static string OneRallyMarchTitle { get { return Get("OneRallyMarchTitle"); } }



    public static string OneRallyPerPlayerMessage { get { return Get("OneRallyPerPlayerMessage"); } }



    public static string OneRallyPerPlayerPerAllianceMessage { get { return Get("OneRallyPerPlayerPerAllianceMessage"); } }



    public static string OneRallyPerPlayerPerAllianceTitle { get { return Get("OneRallyPerPlayerPerAllianceTitle"); } }



    public static string OneRallyPerPlayerTitle { get { return Get("OneRallyPerPlayerTitle"); } }



    public static string OneReinforceMarchMessage { get { return Get("OneReinforceMarchMessage"); } }



    public static string OneReinforceMarchTitle { get { return Get("OneReinforceMarchTitle"); } }



    public static string OneTimeOnlyPromoText { get { return Get("OneTimeOnlyPromoText"); } }



    public static string OpenButton { get { return Get("OpenButton"); } }



    public static string OpenedGiftPoints { get { return Get("OpenedGiftPoints"); } }



    /// <summary>
    /// A hyphen cannot appear in a C# identifier, so the property name uses an underscore while the
    /// literal keeps the hyphen. Callers write OpenSans_Bold, but Get receives "OpenSans-Bold", so
    /// a text search for the key will not find the property name.
    /// </summary>
    public static string OpenSans_Bold { get { return Get("OpenSans-Bold"); } }



    public static string OpenSans_Regular { get { return Get("OpenSans-Regular"); } }



    public static string OpenSans_Semibold { get { return Get("OpenSans-Semibold"); } }



    public static string OriginalTime { get { return Get("OriginalTime"); } }



    public static string OverallHourlyIncome { get { return Get("OverallHourlyIncome"); } }



    public static string OwnedTroops { get { return Get("OwnedTroops"); } }



    public static string Owner { get { return Get("Owner"); } }



    public static string OwnItems { get { return Get("OwnItems"); } }



    public static string OwnItemsTab { get { return Get("OwnItemsTab"); } }



    public static string Password { get { return Get("Password"); } }



    public static string PasswordsDontMatch { get { return Get("PasswordsDontMatch"); } }



    public static string PasswordTooShort { get { return Get("PasswordTooShort"); } }



    public static string PeaceShield8Hours { get { return Get("PeaceShield8Hours"); } }



    public static string PeaceShield8HoursDescription { get { return Get("PeaceShield8HoursDescription"); } }



    public static string PeaceShieldDays1 { get { return Get("PeaceShieldDays1"); } }



    public static string PeaceShieldDays1Description { get { return Get("PeaceShieldDays1Description"); } }



    public static string PeaceShieldDays3 { get { return Get("PeaceShieldDays3"); } }



    public static string PeaceShieldDays3Description { get { return Get("PeaceShieldDays3Description"); } }



    /// <summary>
    /// The lower-case first letter is kept in both the name and the key. Because C# is
    /// case-sensitive, a caller writing PeaceShieldDescription would not reach this member. The
    /// case-insensitive ordering still places it between PeaceShieldDays3Description and
    /// PeaceShieldExpiredPushNotificationSubtitle.
    /// </summary>
    public static string peaceShieldDescription { get { return Get("peaceShieldDescription"); } }



    public static string PeaceShieldExpiredPushNotificationSubtitle { get { return Get("PeaceShieldExpiredPushNotificationSubtitle"); } }



    public static string PeaceShieldExpiredPushNotificationTickerText { get { return Get("PeaceShieldExpiredPushNotificationTickerText"); } }



    public static string PeaceShieldInfo { get { return Get("PeaceShieldInfo"); } }



    public static string PeaceShieldInfoDescription { get { return Get("PeaceShieldInfoDescription"); } }



    public static string peaceShieldItemDescription { get { return Get("peaceShieldItemDescription"); } }



    public static string peaceShieldItemTitle { get { return Get("peaceShieldItemTitle"); } }



    public static string peaceShieldTitle { get { return Get("peaceShieldTitle"); } }



    public static string PlaceRewards { get { return Get("PlaceRewards"); } }



    public static string PlatinumPack { get { return Get("PlatinumPack"); } }



    public static string PlayerDetails { get { return Get("PlayerDetails"); } }



    public static string PlayerEventButton { get { return Get("PlayerEventButton"); } }



    public static string PlayerParticipationTitle { get { return Get("PlayerParticipationTitle"); } }



    /// <summary>
    /// As with the other lower-case names, the key literal carries the same leading lower-case
    /// letter, so the property and its key stay identical apart from the quotes.
    /// </summary>
    public static string playerRenameItemDescription { get { return Get("playerRenameItemDescription"); } }



    public static string playerRenameItemName { get { return Get("playerRenameItemName"); } }



    public static string PleaseFillBodyAndSubjectDescription { get { return Get("PleaseFillBodyAndSubjectDescription"); } }



    public static string PleaseFillBodyAndSubjectTitle { get { return Get("PleaseFillBodyAndSubjectTitle"); } }



    /// <summary>
    /// The literal is exactly what Get receives, "Acordingly" included. A rename that also edits
    /// the literal would point at a different entry.
    /// </summary>
    public static string PleaseFillFieldsAcordingly { get { return Get("PleaseFillFieldsAcordingly"); } }



    public static string PleaseSelectNewRankFirst { get { return Get("PleaseSelectNewRankFirst"); } }



    public static string PleaseTryAgainLater { get { return Get("PleaseTryAgainLater"); } }



    public static string Points { get { return Get("Points"); } }



    public static string Polish { get { return Get("Polish"); } }



    public static string Portuguese { get { return Get("Portuguese"); } }



    public static string Power { get { return Get("Power"); } }



    public static string PresetsButton { get { return Get("PresetsButton"); } }



    public static string PrivacyPolicy { get { return Get("PrivacyPolicy"); } }



    public static string PrivateMessaging { get { return Get("PrivateMessaging"); } }



    public static string PrizeLevel1 { get { return Get("PrizeLevel1"); } }



    public static string PrizeLevel2 { get { return Get("PrizeLevel2"); } }



    public static string PrizeLevel3 { get { return Get("PrizeLevel3"); } }



    public static string PrizeReceivedReport { get { return Get("PrizeReceivedReport"); } }



    public static string Prizes { get { return Get("Prizes"); } }



    public static string PrizesTooltip { get { return Get("PrizesTooltip"); } }



    /// <summary>
    /// PrizeTop100ReceivedReport precedes PrizeTop10ReceivedReport because the keys are compared
    /// character by character. After "PrizeTop10", the character 0 sorts before r.
    /// </summary>
    public static string PrizeTop100ReceivedReport { get { return Get("PrizeTop100ReceivedReport"); } }



    public static string PrizeTop10ReceivedReport { get { return Get("PrizeTop10ReceivedReport"); } }



    public static string ProductionCategoryRecommenedQuest { get { return Get("ProductionCategoryRecommenedQuest"); } }



    public static string Profile { get { return Get("Profile"); } }



    public static string ProfileMenu { get { return Get("ProfileMenu"); } }



    public static string PromoExpiresIn { get { return Get("PromoExpiresIn"); } }



    public static string PromoteMembers { get { return Get("PromoteMembers"); } }



    public static string PromoteOrDemote { get { return Get("PromoteOrDemote"); } }



    public static string Purchase { get { return Get("Purchase"); } }



    public static string PurchaseCompletedMessage { get { return Get("PurchaseCompletedMessage"); } }



    public static string PurchaseCompletedSubTitle { get { return Get("PurchaseCompletedSubTitle"); } }



    public static string PurchaseCompletedTitle { get { return Get("PurchaseCompletedTitle"); } }



    public static string PurchaseNotCompletedAppStoreFault { get { return Get("PurchaseNotCompletedAppStoreFault"); } }



    public static string PurchaseNotCompletedMessage { get { return Get("PurchaseNotCompletedMessage"); } }



    public static string PurchaseNotCompletedMessageRestartApp { get { return Get("PurchaseNotCompletedMessageRestartApp"); } }



    public static string PurchaseNotCompletedSubTitle { get { return Get("PurchaseNotCompletedSubTitle"); } }



    public static string PurchaseNotCompletedTitle { get { return Get("PurchaseNotCompletedTitle"); } }



    public static string PushCategoryTitle1 { get { return Get("PushCategoryTitle1"); } }



    public static string PushCategoryTitle2 { get { return Get("PushCategoryTitle2"); } }



    public static string PushCategoryTitle3 { get { return Get("PushCategoryTitle3"); } }



    /// <summary>
    /// The letter and number suffixes in this series are only part of each literal. No member maps
    /// between them or picks one from a value.
    /// </summary>
    public static string PushNotificationA { get { return Get("PushNotificationA"); } }



    public static string PushNotificationB { get { return Get("PushNotificationB"); } }



    public static string PushNotificationC1 { get { return Get("PushNotificationC1"); } }



    public static string PushNotificationC2 { get { return Get("PushNotificationC2"); } }



    public static string PushNotificationC3 { get { return Get("PushNotificationC3"); } }



    public static string PushNotificationC4 { get { return Get("PushNotificationC4"); } }



    public static string PushNotificationC5 { get { return Get("PushNotificationC5"); } }



    public static string PushNotificationC6 { get { return Get("PushNotificationC6"); } }



    public static string PushNotificationC7 { get { return Get("PushNotificationC7"); } }



    /// <summary>
    /// PushNotifications follows PushNotificationC7 because c sorts before s.
    /// PushNotificationSecretGift comes right after it because a shorter key that is a prefix of a
    /// longer one sorts first.
    /// </summary>
    public static string PushNotifications { get { return Get("PushNotifications"); } }



    public static string PushNotificationSecretGift { get { return Get("PushNotificationSecretGift"); } }



    public static string PushSettingsTitle { get { return Get("PushSettingsTitle"); } }



    /// <summary>
    /// Digits sort as characters, so PushTitle10, 14 and 15 precede PushTitle2. The order of these
    /// members says nothing about numeric sequence.
    /// </summary>
    public static string PushTitle1 { get { return Get("PushTitle1"); } }



    public static string PushTitle10 { get { return Get("PushTitle10"); } }



    public static string PushTitle14 { get { return Get("PushTitle14"); } }



    public static string PushTitle15 { get { return Get("PushTitle15"); } }



    public static string PushTitle17 { get { return Get("PushTitle17"); } }



    public static string PushTitle18 { get { return Get("PushTitle18"); } }



    public static string PushTitle19 { get { return Get("PushTitle19"); } }



    public static string PushTitle2 { get { return Get("PushTitle2"); } }



    public static string PushTitle20 { get { return Get("PushTitle20"); } }



    public static string PushTitle4 { get { return Get("PushTitle4"); } }



    public static string PushTitle5 { get { return Get("PushTitle5"); } }



    public static string PushTitle6 { get { return Get("PushTitle6"); } }



    public static string PushTitle7 { get { return Get("PushTitle7"); } }



    public static string PushTitle8 { get { return Get("PushTitle8"); } }



    public static string PushTitle9 { get { return Get("PushTitle9"); } }



    public static string QuarryBuildingLongDescription { get { return Get("QuarryBuildingLongDescription"); } }



    public static string QuarryBuildingName { get { return Get("QuarryBuildingName"); } }



    public static string QuarryBuildingShortDescription { get { return Get("QuarryBuildingShortDescription"); } }



    public static string QuarryBuildingTip { get { return Get("QuarryBuildingTip"); } }



    public static string Quest { get { return Get("Quest"); } }



    public static string QuestDetails { get { return Get("QuestDetails"); } }



    /// <summary>
    /// No member here takes a number. Selecting one of these quest texts from a runtime value means
    /// naming the matching property explicitly in code.
    /// </summary>
    public static string QuestLongDescription1 { get { return Get("QuestLongDescription1"); } }



    public static string QuestLongDescription101 { get { return Get("QuestLongDescription101"); } }



    public static string QuestLongDescription102 { get { return Get("QuestLongDescription102"); } }



    public static string QuestLongDescription103 { get { return Get("QuestLongDescription103"); } }



    public static string QuestLongDescription104 { get { return Get("QuestLongDescription104"); } }



    public static string QuestLongDescription106 { get { return Get("QuestLongDescription106"); } }



    public static string QuestLongDescription107 { get { return Get("QuestLongDescription107"); } }



    public static string QuestLongDescription108 { get { return Get("QuestLongDescription108"); } }



    /// <summary>
    /// QuestLongDescription11 comes after QuestLongDescription108 for the same
    /// character-by-character reason: after "QuestLongDescription1", 0 sorts before 1.
    /// </summary>
    public static string QuestLongDescription11 { get { return Get("QuestLongDescription11"); } }



    public static string QuestLongDescription110 { get { return Get("QuestLongDescription110"); } }



    public static string QuestLongDescription111 { get { return Get("QuestLongDescription111"); } }



    public static string QuestLongDescription112 { get { return Get("QuestLongDescription112"); } }



    public static string QuestLongDescription113 { get { return Get("QuestLongDescription113"); } }



    public static string QuestLongDescription114 { get { return Get("QuestLongDescription114"); } }



    public static string QuestLongDescription116 { get { return Get("QuestLongDescription116"); } }



    public static string QuestLongDescription117 { get { return Get("QuestLongDescription117"); } }



    public static string QuestLongDescription118 { get { return Get("QuestLongDescription118"); } }



    public static string QuestLongDescription119 { get { return Get("QuestLongDescription119"); } }



    public static string QuestLongDescription12 { get { return Get("QuestLongDescription12"); } }



    public static string QuestLongDescription120 { get { return Get("QuestLongDescription120"); } }



    public static string QuestLongDescription122 { get { return Get("QuestLongDescription122"); } }



    public static string QuestLongDescription123 { get { return Get("QuestLongDescription123"); } }



    public static string QuestLongDescription124 { get { return Get("QuestLongDescription124"); } }



    public static string QuestLongDescription125 { get { return Get("QuestLongDescription125"); } }



    public static string QuestLongDescription126 { get { return Get("QuestLongDescription126"); } }



    public static string QuestLongDescription127 { get { return Get("QuestLongDescription127"); } }



    public static string QuestLongDescription128 { get { return Get("QuestLongDescription128"); } }



    public static string QuestLongDescription129 { get { return Get("QuestLongDescription129"); } }



    public static string QuestLongDescription13 { get { return Get("QuestLongDescription13"); } }



    public static string QuestLongDescription131 { get { return Get("QuestLongDescription131"); } }



    public static string QuestLongDescription132 { get { return Get("QuestLongDescription132"); } }



    public static string QuestLongDescription133 { get { return Get("QuestLongDescription133"); } }



    public static string QuestLongDescription135 { get { return Get("QuestLongDescription135"); } }



    public static string QuestLongDescription137 { get { return Get("QuestLongDescription137"); } }



    public static string QuestLongDescription138 { get { return Get("QuestLongDescription138"); } }



    public static string QuestLongDescription139 { get { return Get("QuestLongDescription139"); } }



    public static string QuestLongDescription14 { get { return Get("QuestLongDescription14"); } }



    public static string QuestLongDescription140 { get { return Get("QuestLongDescription140"); } }



    public static string QuestLongDescription141 { get { return Get("QuestLongDescription141"); } }



    public static string QuestLongDescription144 { get { return Get("QuestLongDescription144"); } }



    public static string QuestLongDescription145 { get { return Get("QuestLongDescription145"); } }



    public static string QuestLongDescription146 { get { return Get("QuestLongDescription146"); } }



    public static string QuestLongDescription147 { get { return Get("QuestLongDescription147"); } }



    public static string QuestLongDescription149 { get { return Get("QuestLongDescription149"); } }



    public static string QuestLongDescription15 { get { return Get("QuestLongDescription15"); } }



    public static string QuestLongDescription150 { get { return Get("QuestLongDescription150"); } }



    public static string QuestLongDescription151 { get { return Get("QuestLongDescription151"); } }



    public static string QuestLongDescription152 { get { return Get("QuestLongDescription152"); } }



    public static string QuestLongDescription153 { get { return Get("QuestLongDescription153"); } }



    public static string QuestLongDescription154 { get { return Get("QuestLongDescription154"); } }



    public static string QuestLongDescription156 { get { return Get("QuestLongDescription156"); } }



    public static string QuestLongDescription157 { get { return Get("QuestLongDescription157"); } }



    public static string QuestLongDescription158 { get { return Get("QuestLongDescription158"); } }



    public static string QuestLongDescription159 { get { return Get("QuestLongDescription159"); } }



    public static string QuestLongDescription16 { get { return Get("QuestLongDescription16"); } }



    public static string QuestLongDescription160 { get { return Get("QuestLongDescription160"); } }



    public static string QuestLongDescription161 { get { return Get("QuestLongDescription161"); } }



    public static string QuestLongDescription164 { get { return Get("QuestLongDescription164"); } }



    public static string QuestLongDescription166 { get { return Get("QuestLongDescription166"); } }



    public static string QuestLongDescription167 { get { return Get("QuestLongDescription167"); } }



    public static string QuestLongDescription169 { get { return Get("QuestLongDescription169"); } }



    public static string QuestLongDescription17 { get { return Get("QuestLongDescription17"); } }



    public static string QuestLongDescription170 { get { return Get("QuestLongDescription170"); } }



    public static string QuestLongDescription171 { get { return Get("QuestLongDescription171"); } }



    /// <summary>
    /// A new entry follows the same shape: a getter-only property whose literal equals the key,
    /// with any hyphen turned into an underscore in the name only, placed at its case-insensitive
    /// alphabetical position.
    /// </summary>
    public static string QuestLongDescription172 { get { return Get("QuestLongDescription172"); } }

  }
}
