/*
 * Gives game code typed, static access to localized strings. Each property hands a fixed term key
 * to the one-argument Get, and every Get overload passes the key to
 * LocalizationManager.GetTermTranslation, filling in fixed values for any arguments it does not
 * take. The one-argument form reads its right-to-left setting from
 * LocalizationManager.IsRight2Left at call time. The class keeps no state of its own, so every
 * property read does a new lookup, and the result reflects whatever LocalizationManager holds at
 * that moment.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// This is the shortest entry point and the one every property below uses. It behaves like
        /// the four-argument form called as Get(Term, LocalizationManager.IsRight2Left, 0, false).
        /// The direction flag is read on each call rather than stored, so if IsRight2Left changes
        /// between two calls, the same term can be fetched with a different flag.
        /// </summary>
        public static string Get(string Term)
        {
            // The 0 and false passed here are the same trailing values the two-argument overload
            // passes. So Get(t) and Get(t, LocalizationManager.IsRight2Left) reach
            // GetTermTranslation with identical arguments and return the same thing.
            return LocalizationManager.GetTermTranslation(Term, LocalizationManager.IsRight2Left, 0, false);
        }

        /// <summary>
        /// The caller's FixForRTL is forwarded in place of IsRight2Left. For example, Get(t, false)
        /// passes false even while IsRight2Left is true, and Get(t, true) passes true while it is
        /// false. The line length and ignoreNumbers stay at 0 and false, as in the one-argument
        /// form.
        /// </summary>
        public static string Get(string Term, bool FixForRTL)
        {
            return LocalizationManager.GetTermTranslation(Term, FixForRTL, 0, false);
        }

        /// <summary>
        /// The line-length argument is forwarded unchanged, with no range check in this class. A
        /// zero, negative or very large value reaches GetTermTranslation exactly as given, and
        /// whatever that method does with it is what the caller sees. Only ignoreNumbers keeps its
        /// fixed value of false here.
        /// </summary>
        public static string Get(string Term, bool FixForRTL, int maxLineLengthForRTL)
        {
            return LocalizationManager.GetTermTranslation(Term, FixForRTL, maxLineLengthForRTL, false);
        }

        /// <summary>
        /// In this full form, all four arguments pass through untouched. Each shorter overload is
        /// this call with its missing trailing arguments filled in: IsRight2Left for the flag, 0
        /// for the length and false for ignoreNumbers. Term is not checked for null or empty in
        /// this class, so such input goes straight to the manager.
        /// </summary>
        public static string Get(string Term, bool FixForRTL, int maxLineLengthForRTL, bool ignoreNumbers)
        {
            return LocalizationManager.GetTermTranslation(Term, FixForRTL, maxLineLengthForRTL, ignoreNumbers);
        }

        /// <summary>
        /// The term string passed here begins with a space character, which an identifier cannot
        /// hold, so the property name and the key differ. The underscore prefix is there because a
        /// C# identifier cannot start with a space. A lookup written as
        /// Get("HeroSkillAllResourcesToolTip") passes a different string from this property.
        /// </summary>
        public static string _HeroSkillAllResourcesToolTip => Get(" HeroSkillAllResourcesToolTip");
        /// <summary>
        /// C# identifiers cannot start with a digit, so the property gets a leading underscore
        /// while the key passed to Get stays the bare string "255". Callers reach this term as
        /// ScriptLocalization._255.
        /// </summary>
        public static string _255 => Get("255");
        /// <summary>
        /// The same underscore rule applies here: the key starts with the digit 2, so the
        /// identifier is prefixed with an underscore, and the literal handed to Get keeps the key
        /// exactly as written.
        /// </summary>
        public static string _2ndsubscriptiondays30Description => Get("2ndsubscriptiondays30Description");
        public static string _2ndsubscriptiondays30Title => Get("2ndsubscriptiondays30Title");
        public static string aaa => Get("aaa");
        /// <summary>
        /// From here on, most property names equal their keys letter for letter. The key is the
        /// string literal, not something derived from the property name by nameof or reflection.
        /// Renaming a property leaves the fetched term unchanged, and editing the literal changes
        /// the term while the property name stays the same.
        /// </summary>
        public static string AboutMenu => Get("AboutMenu");
        public static string AccessToExclusiveItems => Get("AccessToExclusiveItems");
        /// <summary>
        /// The getter runs again on every read. Code that copies this value into a field or a UI
        /// label keeps the text that was current at copy time. After a language change it must read
        /// the property again to pick up the new text, because the copied string does not update
        /// itself.
        /// </summary>
        public static string AccountCreatedFailed => Get("AccountCreatedFailed");
        public static string AccountCreatedSuccessfuly => Get("AccountCreatedSuccessfuly");
        public static string AccountEmail => Get("AccountEmail");
        public static string Accounts => Get("Accounts");
        public static string AccountsChooseAccountDescription => Get("AccountsChooseAccountDescription");
        public static string AccountSignIn => Get("AccountSignIn");
        public static string AccountSignInFailed => Get("AccountSignInFailed");
        public static string AccountSignInSuccesful => Get("AccountSignInSuccesful");
        public static string ActionFailed => Get("ActionFailed");
        public static string ActionNotCompleted => Get("ActionNotCompleted");
        public static string ActivateShieldReinforcementsMessage => Get("ActivateShieldReinforcementsMessage");
        public static string ActivateShieldReinforcementsTitle => Get("ActivateShieldReinforcementsTitle");
        public static string ActiveMarchesTeleportPopUp => Get("ActiveMarchesTeleportPopUp");
        public static string ActiveShieldPopUp => Get("ActiveShieldPopUp");
        public static string ActiveShieldPopUpDescription => Get("ActiveShieldPopUpDescription");
        public static string AddBookmarkSlotsButton => Get("AddBookmarkSlotsButton");
        public static string AdditionalBonuses => Get("AdditionalBonuses");
        public static string AddMyLord => Get("AddMyLord");
        public static string AdminMessageFeedbackInMail => Get("AdminMessageFeedbackInMail");
        public static string AdvancedTeleport => Get("AdvancedTeleport");
        public static string AdvancedTeleportDescription => Get("AdvancedTeleportDescription");
        public static string AdvancedTeleportInfoDescription => Get("AdvancedTeleportInfoDescription");
        public static string Afrikaans => Get("Afrikaans");
        public static string AgeOfLordsAccount => Get("AgeOfLordsAccount");
        /// <summary>
        /// A hyphen is not allowed in an identifier, so "Alegreya-Bold" becomes Alegreya_Bold. The
        /// string passed to Get keeps the hyphen, and a lookup of "Alegreya_Bold" would pass a
        /// different key. The result is still an ordinary string from the same lookup as any other
        /// term.
        /// </summary>
        public static string Alegreya_Bold => Get("Alegreya-Bold");
        public static string Alegreya_Regular => Get("Alegreya-Regular");
        /// <summary>
        /// This key and the next one begin "Aliance" with a single l, so they are different strings
        /// from the "Alliance" keys that follow. A text search for "Alliance" will not find these
        /// two entries.
        /// </summary>
        public static string AlianceEventPrizeMessageTitle => Get("AlianceEventPrizeMessageTitle");
        public static string AlianceMemberGift => Get("AlianceMemberGift");
        public static string Alliance => Get("Alliance");
        public static string AllianceAcceptApplicationGenericErrorText => Get("AllianceAcceptApplicationGenericErrorText");
        public static string AllianceAcceptApplicationGenericErrorTitle => Get("AllianceAcceptApplicationGenericErrorTitle");
        public static string AllianceAcceptButton => Get("AllianceAcceptButton");
        public static string AllianceAcronymTaken => Get("AllianceAcronymTaken");
        public static string AllianceApplicationAcceptedMessageSubject => Get("AllianceApplicationAcceptedMessageSubject");
        public static string AllianceApplicationAcceptedMessageText => Get("AllianceApplicationAcceptedMessageText");
        public static string AllianceApplicationGenericErrorText => Get("AllianceApplicationGenericErrorText");
        public static string AllianceApplicationGenericErrorTitle => Get("AllianceApplicationGenericErrorTitle");
        public static string AllianceApplicationListFullErrorText => Get("AllianceApplicationListFullErrorText");
        public static string AllianceApplicationListFullErrorTitle => Get("AllianceApplicationListFullErrorTitle");
        public static string AllianceApplicationRejectedMessageSubject => Get("AllianceApplicationRejectedMessageSubject");
        public static string AllianceApplicationRejectedMessageText => Get("AllianceApplicationRejectedMessageText");
        public static string AllianceApplicationsCounter => Get("AllianceApplicationsCounter");
        public static string AllianceApplicationSuccessfulText => Get("AllianceApplicationSuccessfulText");
        public static string AllianceApplicationSuccessfulTitle => Get("AllianceApplicationSuccessfulTitle");
        public static string AllianceApplyButton => Get("AllianceApplyButton");
        public static string AllianceApprovalNeededChoice => Get("AllianceApprovalNeededChoice");
        public static string AllianceApprovalNeededInfo => Get("AllianceApprovalNeededInfo");
        public static string AllianceBannerText1 => Get("AllianceBannerText1");
        public static string AllianceBottomMenu => Get("AllianceBottomMenu");
        public static string AllianceCreationFailed => Get("AllianceCreationFailed");
        public static string AllianceCreationSuccesful => Get("AllianceCreationSuccesful");
        public static string AllianceEventPrizeMessage => Get("AllianceEventPrizeMessage");
        public static string AllianceEventPrizeMessageSubtitle => Get("AllianceEventPrizeMessageSubtitle");
        public static string AllianceEventPrizeMessageSubtitleTop10 => Get("AllianceEventPrizeMessageSubtitleTop10");
        public static string AllianceEventPrizeMessageTitleTop10 => Get("AllianceEventPrizeMessageTitleTop10");
        public static string AllianceEventPrizeTop10Message => Get("AllianceEventPrizeTop10Message");
        public static string AllianceEventsContent => Get("AllianceEventsContent");
        public static string AllianceEventsReportInfo => Get("AllianceEventsReportInfo");
        public static string AllianceEventTitle => Get("AllianceEventTitle");
        public static string AllianceGift => Get("AllianceGift");
        public static string AllianceGiftButton => Get("AllianceGiftButton");
        public static string AllianceGiftExplain => Get("AllianceGiftExplain");
        public static string AllianceGiftLevel => Get("AllianceGiftLevel");
        public static string AllianceGiftLevelIncreasedContent => Get("AllianceGiftLevelIncreasedContent");
        public static string AllianceGiftLevelIncreasedHeader => Get("AllianceGiftLevelIncreasedHeader");
        public static string AllianceGifts => Get("AllianceGifts");
        public static string AllianceInvitationAlreayInAllianceErrorText => Get("AllianceInvitationAlreayInAllianceErrorText");
        public static string AllianceInvitationAlreayInAllianceErrorTitle => Get("AllianceInvitationAlreayInAllianceErrorTitle");
        public static string AllianceInvitationGenericErrorText => Get("AllianceInvitationGenericErrorText");
        public static string AllianceInvitationGenericErrorTitle => Get("AllianceInvitationGenericErrorTitle");
        public static string AllianceInvitationMessajeSubject => Get("AllianceInvitationMessajeSubject");
        public static string AllianceInvitationMessajeText => Get("AllianceInvitationMessajeText");
        public static string AllianceInvitationTimer => Get("AllianceInvitationTimer");
        public static string AllianceInviteAgainButton => Get("AllianceInviteAgainButton");
        public static string AllianceInviteErrorBlockedText => Get("AllianceInviteErrorBlockedText");
        public static string AllianceInviteErrorBlockedTitle => Get("AllianceInviteErrorBlockedTitle");
        public static string AllianceInviteErrorListFullText => Get("AllianceInviteErrorListFullText");
        public static string AllianceInviteErrorListFullTitle => Get("AllianceInviteErrorListFullTitle");
        public static string AllianceInviteGenericErrorText => Get("AllianceInviteGenericErrorText");
        public static string AllianceInviteGenericErrorTitle => Get("AllianceInviteGenericErrorTitle");
        public static string AllianceInviteOnlyChoice => Get("AllianceInviteOnlyChoice");
        public static string AllianceInviteOnlyInfo => Get("AllianceInviteOnlyInfo");
        public static string AllianceInvitesCounter => Get("AllianceInvitesCounter");
        public static string AllianceInviteSuccessfulText => Get("AllianceInviteSuccessfulText");
        public static string AllianceInviteSuccessfulTitle => Get("AllianceInviteSuccessfulTitle");
        public static string AllianceJoinError => Get("AllianceJoinError");
        public static string AllianceLeader => Get("AllianceLeader");
        /// <summary>
        /// The numbered leave texts are separate terms, each fetched by its own call. This class
        /// does not join them or order them, so a caller that shows both must read each property
        /// and combine the results itself.
        /// </summary>
        public static string AllianceLeaveText1 => Get("AllianceLeaveText1");
        public static string AllianceLeaveText2 => Get("AllianceLeaveText2");
        public static string AllianceManageAllianceTitle => Get("AllianceManageAllianceTitle");
        public static string AllianceMaximumMembersReachedText => Get("AllianceMaximumMembersReachedText");
        public static string AllianceMaximumMembersReachedTitle => Get("AllianceMaximumMembersReachedTitle");
        public static string AllianceNameOfInviter => Get("AllianceNameOfInviter");
        public static string AllianceNameTaken => Get("AllianceNameTaken");
        public static string AllianceOpenRecruitmentChoice => Get("AllianceOpenRecruitmentChoice");
        public static string AllianceOpenRecruitmentInfo => Get("AllianceOpenRecruitmentInfo");
        public static string AllianceParticipationDescription => Get("AllianceParticipationDescription");
        public static string AllianceParticipationTitle => Get("AllianceParticipationTitle");
        public static string AlliancePoints => Get("AlliancePoints");
        public static string AlliancePointsText => Get("AlliancePointsText");
        public static string AlliancePopUpText1 => Get("AlliancePopUpText1");
        public static string AlliancePopUpText2 => Get("AlliancePopUpText2");
        public static string AlliancePopUpText3 => Get("AlliancePopUpText3");
        public static string AlliancePower => Get("AlliancePower");
        public static string AllianceQuest => Get("AllianceQuest");
        public static string AllianceQuestFinishedNotificationDescription => Get("AllianceQuestFinishedNotificationDescription");
        public static string AllianceQuestFinishedNotificationTitle => Get("AllianceQuestFinishedNotificationTitle");
        public static string AllianceQuests => Get("AllianceQuests");
        /// <summary>
        /// The five rank names are separate properties with no indexed accessor. Code that holds a
        /// rank as a number can build the same key itself: "AllianceRank" + 3 + "Name" gives
        /// "AllianceRank3Name", the literal used by AllianceRank3Name. That composed string then
        /// goes through the same one-argument Get.
        /// </summary>
        public static string AllianceRank1Name => Get("AllianceRank1Name");
        public static string AllianceRank2Name => Get("AllianceRank2Name");
        public static string AllianceRank3Name => Get("AllianceRank3Name");
        public static string AllianceRank4Name => Get("AllianceRank4Name");
        public static string AllianceRank5Name => Get("AllianceRank5Name");
        public static string AllianceRecruitmentStatus => Get("AllianceRecruitmentStatus");
        public static string AllianceRecruitmentTitle => Get("AllianceRecruitmentTitle");
        public static string AllianceRejectButton => Get("AllianceRejectButton");
        public static string AllianceStatus => Get("AllianceStatus");
        public static string AllianceStatusTooltip => Get("AllianceStatusTooltip");
        public static string AllianceStore => Get("AllianceStore");
        public static string AllianceStoreMessage => Get("AllianceStoreMessage");
        /// <summary>
        /// The getter returns whatever string the lookup produces and changes nothing about it. Any
        /// casing in the result comes from the term's stored text, not from this class.
        /// </summary>
        public static string AllianceUppercase => Get("AllianceUppercase");
        public static string AllianceViewApplicantsTitle => Get("AllianceViewApplicantsTitle");
        public static string AllianceViewInvitesTitle => Get("AllianceViewInvitesTitle");
        public static string AllyTroopCapacity => Get("AllyTroopCapacity");
        public static string Amount => Get("Amount");
        /// <summary>
        /// These keys begin with a lowercase a, and the property names copy that. Keys that differ
        /// only in letter case, such as the ones starting "AntiScout" just below, are separate
        /// literals passed as separate terms.
        /// </summary>
        public static string antiscoutBoosterDescription => Get("antiscoutBoosterDescription");
        public static string antiscoutBoosterItemDescription => Get("antiscoutBoosterItemDescription");
        public static string antiscoutBoosterItemTitle => Get("antiscoutBoosterItemTitle");
        public static string antiscoutBoosterTitle => Get("antiscoutBoosterTitle");
        public static string AntiScoutHaveBeenScoutedReportMessage => Get("AntiScoutHaveBeenScoutedReportMessage");
        public static string AntiScoutHaveBeenScoutedReportTitle => Get("AntiScoutHaveBeenScoutedReportTitle");
        public static string AntiScoutHaveScouted => Get("AntiScoutHaveScouted");
        public static string AntiScoutScoutAt => Get("AntiScoutScoutAt");
        public static string AntiScoutScoutReturnedInformation => Get("AntiScoutScoutReturnedInformation");
        public static string AntiScoutScoutReturnedSubTitle => Get("AntiScoutScoutReturnedSubTitle");
        public static string AntiScoutTileHaveBeenScoutedReportMessage => Get("AntiScoutTileHaveBeenScoutedReportMessage");
        public static string AntiScoutTileHaveBeenScoutedReportTitle => Get("AntiScoutTileHaveBeenScoutedReportTitle");
        public static string AoLReferralID => Get("AoLReferralID");
        public static string Aplicant => Get("Aplicant");
        public static string AppleLeaderboards => Get("AppleLeaderboards");
        public static string ApproveRejectApplications => Get("ApproveRejectApplications");
        /// <summary>
        /// Language names like this one go through the same one-argument Get as every other term.
        /// The right-to-left flag applied is therefore the current IsRight2Left, not one chosen for
        /// the named language.
        /// </summary>
        public static string Arabic => Get("Arabic");
        public static string AreYouSureDemolishPopUp => Get("AreYouSureDemolishPopUp");
        public static string AreYouSureLogOut => Get("AreYouSureLogOut");
        public static string AreYouSureMarchRecallPopUp => Get("AreYouSureMarchRecallPopUp");
        public static string AreYouSureSignInOtherAccount => Get("AreYouSureSignInOtherAccount");
        public static string AreYouSureTeleportPopUp => Get("AreYouSureTeleportPopUp");
        public static string ArmyBonuses => Get("ArmyBonuses");
        public static string AssetBunddleErrorPackDescription => Get("AssetBunddleErrorPackDescription");
        public static string AssetBunddleErrorPackTitle => Get("AssetBunddleErrorPackTitle");
        public static string AssignSkillPoints => Get("AssignSkillPoints");
        public static string AssignTitleConfirmationText => Get("AssignTitleConfirmationText");
        public static string AssignTitleConfirmationTitle => Get("AssignTitleConfirmationTitle");
        public static string AssignTitleTarget => Get("AssignTitleTarget");
        public static string AssignTitleTip => Get("AssignTitleTip");
        public static string Attack => Get("Attack");
        public static string AttackBonus => Get("AttackBonus");
        public static string Attacked => Get("Attacked");
        public static string Attacker => Get("Attacker");
        public static string AttackerName => Get("AttackerName");
        public static string AttackTileColisionCourse => Get("AttackTileColisionCourse");
        public static string AttackTileGatherModal => Get("AttackTileGatherModal");
        public static string BarracksBuildingLongDescription => Get("BarracksBuildingLongDescription");
        public static string BarracksBuildingName => Get("BarracksBuildingName");
        public static string BarracksBuildingShortDescription => Get("BarracksBuildingShortDescription");
        public static string BarracksBuildingTip => Get("BarracksBuildingTip");
        public static string BarracksMoreInformationTooltip => Get("BarracksMoreInformationTooltip");
        public static string BarracksTotalTroops => Get("BarracksTotalTroops");
        public static string BasicDailyQuest => Get("BasicDailyQuest");
        public static string Basque => Get("Basque");
        public static string BattleAt => Get("BattleAt");
        public static string BattleDetailsMessageButton => Get("BattleDetailsMessageButton");
        public static string BattleReportArmyWipedOut => Get("BattleReportArmyWipedOut");
        public static string BeginnerTeleport => Get("BeginnerTeleport");
        public static string BeginnerTeleportDescription => Get("BeginnerTeleportDescription");
        public static string BeginnerTeleportInfoDescription => Get("BeginnerTeleportInfoDescription");
        public static string BeginnerTeleportWarningDescription => Get("BeginnerTeleportWarningDescription");
        public static string BeginnerTeleportWarningTitle => Get("BeginnerTeleportWarningTitle");
        public static string Belarusian => Get("Belarusian");
        public static string Benefits => Get("Benefits");
        /// <summary>
        /// The numbers inside these pack keys are only characters in the string. The class reads no
        /// price, amount or count from them, and each Title and Description pair is fetched by two
        /// independent lookups.
        /// </summary>
        public static string BlackFridayPack10Description => Get("BlackFridayPack10Description");
        public static string BlackFridayPack10Title => Get("BlackFridayPack10Title");
        public static string BlackFridayPack20Description => Get("BlackFridayPack20Description");
        public static string BlackFridayPack20Title => Get("BlackFridayPack20Title");
        public static string BlackFridayPack95Description => Get("BlackFridayPack95Description");
        public static string BlackFridayPack95Title => Get("BlackFridayPack95Title");
        public static string BlackMarketExclusive => Get("BlackMarketExclusive");
        public static string BlackMarketLocked => Get("BlackMarketLocked");
        public static string BlackMarketRefreshButton => Get("BlackMarketRefreshButton");
        public static string BlackMarketRefreshTime => Get("BlackMarketRefreshTime");
        public static string BlackMarketTitle => Get("BlackMarketTitle");
        public static string BlockedUserFeedbackInMail => Get("BlockedUserFeedbackInMail");
        public static string BlockedUserMessage => Get("BlockedUserMessage");
        public static string BlockedUserNotificationMessage => Get("BlockedUserNotificationMessage");
        public static string BlockedUserNotificationTitle => Get("BlockedUserNotificationTitle");
        public static string BlockedUsers => Get("BlockedUsers");
        public static string BlockUser => Get("BlockUser");
        public static string BlockUserErrorMessage => Get("BlockUserErrorMessage");
        public static string BlockUserErrorTitle => Get("BlockUserErrorTitle");
        public static string BlockUserMessagePopUp => Get("BlockUserMessagePopUp");
        public static string BlockUserTitlePopUp => Get("BlockUserTitlePopUp");
        /// <summary>
        /// This follows the same hyphen-to-underscore mapping as the Alegreya entries. The
        /// identifiers keep the word order of their keys, for example Bold_Reference for
        /// "Bold-Reference" and BoldSerif_Reference for "BoldSerif-Reference".
        /// </summary>
        public static string BoldItalic_Reference => Get("BoldItalic-Reference");
        public static string BoldMono_Reference => Get("BoldMono-Reference");
        public static string Bold_Reference => Get("Bold-Reference");
        public static string BoldSerif_Reference => Get("BoldSerif-Reference");
        public static string Bonus => Get("Bonus");
        public static string BonusItemsStore => Get("BonusItemsStore");
        public static string BookmarkLabelAll => Get("BookmarkLabelAll");
        public static string BookmarkLabelEnemy => Get("BookmarkLabelEnemy");
        public static string BookmarkLabelFavorite => Get("BookmarkLabelFavorite");
        public static string BookmarkLabelFriend => Get("BookmarkLabelFriend");
        public static string BookmarkModalInputPlaceholder => Get("BookmarkModalInputPlaceholder");
        public static string BookmarkNameCharactersLimit => Get("BookmarkNameCharactersLimit");
        public static string BookmarkSavedSuccess => Get("BookmarkSavedSuccess");
        public static string BookmarkSlots => Get("BookmarkSlots");
        public static string BookmarkSlotsAddedNotification => Get("BookmarkSlotsAddedNotification");
        public static string BookmarkSlotsItemDescription => Get("BookmarkSlotsItemDescription");
        public static string BookmarkSlotsItemTitle => Get("BookmarkSlotsItemTitle");
        public static string BookmarkWindowTitle => Get("BookmarkWindowTitle");
        public static string BookOfWar => Get("BookOfWar");
        public static string BoostersInfoGoToStore => Get("BoostersInfoGoToStore");
        public static string BoostersMenuSubtitle => Get("BoostersMenuSubtitle");
        public static string BoostersMenuTitle => Get("BoostersMenuTitle");
        public static string BoostsMenuDescription => Get("BoostsMenuDescription");
        public static string BoostsMenuEconomyResources => Get("BoostsMenuEconomyResources");
        public static string BoostsMenuEconomySpeed => Get("BoostsMenuEconomySpeed");
        public static string BoostsMenuTip => Get("BoostsMenuTip");
        public static string BoostsMenuTitle => Get("BoostsMenuTitle");
        public static string BoostsMenuTroopsMilitary => Get("BoostsMenuTroopsMilitary");
        public static string BoostsMenuTroopsResources => Get("BoostsMenuTroopsResources");
        public static string BronzePack => Get("BronzePack");
        public static string BuffAllianceQuestsBonus => Get("BuffAllianceQuestsBonus");
        public static string BuffAutocompleteAllianceQuests => Get("BuffAutocompleteAllianceQuests");
        public static string BuffAutocompleteDailyQuests => Get("BuffAutocompleteDailyQuests");
        public static string BuffAutocompleteVipQuests => Get("BuffAutocompleteVipQuests");
        public static string BuffCollectAllGifts => Get("BuffCollectAllGifts");
        public static string BuffDailyQuestsBonus => Get("BuffDailyQuestsBonus");
        public static string BuffVipInProfileChat => Get("BuffVipInProfileChat");
        public static string BuffVipQuestssBonus => Get("BuffVipQuestssBonus");
        public static string Build => Get("Build");
        public static string BuildCategoryRecommenedQuest => Get("BuildCategoryRecommenedQuest");
        public static string BuildingCompleted => Get("BuildingCompleted");
        public static string BuildingInProgress => Get("BuildingInProgress");
        public static string BuildingProgressBar => Get("BuildingProgressBar");
        public static string BuildingQueueIdle => Get("BuildingQueueIdle");
        public static string BuildInProgressSpeedUpCurrentBuild => Get("BuildInProgressSpeedUpCurrentBuild");
        public static string BuildPack10Description => Get("BuildPack10Description");
        public static string BuildPack10Title => Get("BuildPack10Title");
        public static string BuildPack45Description => Get("BuildPack45Description");
        public static string BuildPack45Title => Get("BuildPack45Title");
        public static string BuildQuests => Get("BuildQuests");
        public static string Bulgarian => Get("Bulgarian");
        public static string BuyAndUse => Get("BuyAndUse");
        public static string Camelot => Get("Camelot");
        /// <summary>
        /// Even short, widely used terms like this one do a full call into LocalizationManager on
        /// every read. Reading it inside a per-frame loop makes one GetTermTranslation call per
        /// read, since nothing here stores the previous result.
        /// </summary>
        public static string Cancel => Get("Cancel");
        public static string CancelRallyMessage => Get("CancelRallyMessage");
        public static string CancelRallyTitle => Get("CancelRallyTitle");
        public static string CantAttackUserHasShieldDescription => Get("CantAttackUserHasShieldDescription");
        public static string CantAttackUserHasShieldTitle => Get("CantAttackUserHasShieldTitle");
        public static string CantScoutUserHasShieldDescription => Get("CantScoutUserHasShieldDescription");
        public static string CantScoutUserHasShieldTitle => Get("CantScoutUserHasShieldTitle");
        public static string CantTeleportToOtherKingdomsWithoutBeginnerTeleport => Get("CantTeleportToOtherKingdomsWithoutBeginnerTeleport");
        public static string CantTrainTroops => Get("CantTrainTroops");
        public static string CastleBuildingLongDescription => Get("CastleBuildingLongDescription");
        public static string CastleBuildingName => Get("CastleBuildingName");
        public static string CastleBuildingTip => Get("CastleBuildingTip");
        /// <summary>
        /// The 5 in this key is part of the string only. This class does not read, compare or
        /// enforce any castle level, and it returns the text regardless of game state.
        /// </summary>
        public static string CastleMustBeLevel5ToCreateAlliance => Get("CastleMustBeLevel5ToCreateAlliance");
        public static string CastlePopupAssignTitle => Get("CastlePopupAssignTitle");
        public static string CastleRewardsTitle => Get("CastleRewardsTitle");
        public static string Catalan => Get("Catalan");
        public static string CavalryTroops => Get("CavalryTroops");
        public static string CavalryTroopsTier1 => Get("CavalryTroopsTier1");
        public static string CavalryTroopsTier2 => Get("CavalryTroopsTier2");
        public static string CavalryTroopsTier3 => Get("CavalryTroopsTier3");
        /// <summary>
        /// The tier properties stop at 4. A composed key such as "CavalryTroopsTier" + 5 compiles
        /// and goes through Get like the others, but no property here requests that term, so its
        /// result depends entirely on GetTermTranslation.
        /// </summary>
        public static string CavalryTroopsTier4 => Get("CavalryTroopsTier4");
    }
}
