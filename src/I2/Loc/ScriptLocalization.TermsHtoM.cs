/*
 * Gives ScriptLocalization a long run of static, read-only string properties, one per localization
 * term. The terms run from the HeroSkill keys through the Marketplace keys. Every getter passes
 * one fixed key literal to Get and returns Get's result unchanged, so reading a property is the
 * same as calling Get with that literal at that moment. The properties share no state, store
 * nothing between reads and need no call order. Callers get compile-checked names instead of raw
 * key strings, so a misspelled property name at a call site fails to compile.
 */
using UnityEngine;

namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// Every property below works the same way. Reading
        /// ScriptLocalization.HeroSkillTroopHealthDebuffToolTip runs
        /// Get("HeroSkillTroopHealthDebuffToolTip") and hands back whatever Get returns for that
        /// key. There is no setter, so callers cannot assign text here. Changing what a caller sees
        /// means changing what Get yields for the key, not this class.
        /// </summary>
        public static string HeroSkillTroopHealthDebuffToolTip
        {
            get
            {
                // Only the literal decides which term is requested; the property name exists only
                // for callers. Renaming the property leaves every lookup unchanged. Editing the
                // literal changes which term is read, and every call site still compiles, so such
                // an edit is not caught by the compiler.
                return Get("HeroSkillTroopHealthDebuffToolTip");
            }
        }

        public static string HeroSkillTroopHealthToolTip
        {
            get
            {
                return Get("HeroSkillTroopHealthToolTip");
            }
        }

        public static string HeroSkillTroopLoadToolTip
        {
            get
            {
                return Get("HeroSkillTroopLoadToolTip");
            }
        }

        public static string HeroSkillTroopTraining
        {
            get
            {
                return Get("HeroSkillTroopTraining");
            }
        }

        /// <summary>
        /// The digit is part of the key itself, so HeroSkillTroopTraining and
        /// HeroSkillTroopTraining2 are two unrelated lookups. No getter computes one key from the
        /// other or takes a level number. A third variant would need its own property with its own
        /// literal, as the HeroSkillWoodProduction series shows.
        /// </summary>
        public static string HeroSkillTroopTraining2
        {
            get
            {
                return Get("HeroSkillTroopTraining2");
            }
        }

        /// <summary>
        /// Each ToolTip key is a separate term from its base key. This getter asks only for
        /// HeroSkillTroopTraining2ToolTip and never touches HeroSkillTroopTraining2. A caller
        /// showing both a label and its tooltip therefore reads two properties, and Get runs once
        /// for each.
        /// </summary>
        public static string HeroSkillTroopTraining2ToolTip
        {
            get
            {
                return Get("HeroSkillTroopTraining2ToolTip");
            }
        }

        public static string HeroSkillTroopTrainingToolTip
        {
            get
            {
                return Get("HeroSkillTroopTrainingToolTip");
            }
        }

        public static string HeroSkillUpkeepReduction
        {
            get
            {
                return Get("HeroSkillUpkeepReduction");
            }
        }

        public static string HeroSkillWoodProduction
        {
            get
            {
                return Get("HeroSkillWoodProduction");
            }
        }

        public static string HeroSkillWoodProduction2
        {
            get
            {
                return Get("HeroSkillWoodProduction2");
            }
        }

        public static string HeroSkillWoodProduction2ToolTip
        {
            get
            {
                return Get("HeroSkillWoodProduction2ToolTip");
            }
        }

        /// <summary>
        /// The wood series has a base key, a 2 and a 3, each with a ToolTip key, six getters in
        /// all. The getters follow the alphabetical order of their keys, ignoring case. That is why
        /// the 3ToolTip getter comes before the plain ToolTip getter. The order has no effect on
        /// what any getter returns.
        /// </summary>
        public static string HeroSkillWoodProduction3
        {
            get
            {
                return Get("HeroSkillWoodProduction3");
            }
        }

        public static string HeroSkillWoodProduction3ToolTip
        {
            get
            {
                return Get("HeroSkillWoodProduction3ToolTip");
            }
        }

        public static string HeroSkillWoodProductionToolTip
        {
            get
            {
                return Get("HeroSkillWoodProductionToolTip");
            }
        }

        /// <summary>
        /// The lowercase first letter appears in both the property and the key. The literal goes to
        /// Get exactly as written, so heroStaminaItemDescription and HeroStaminaItemDescription are
        /// different strings. This class does not decide whether Get treats them as the same term,
        /// so the casing of the literal should stay as it is.
        /// </summary>
        public static string heroStaminaItemDescription
        {
            get
            {
                return Get("heroStaminaItemDescription");
            }
        }

        public static string heroStaminaItemTitle
        {
            get
            {
                return Get("heroStaminaItemTitle");
            }
        }

        /// <summary>
        /// This name starts with a capital, unlike the two hero stamina item properties above. C#
        /// identifiers are case-sensitive, so callers must write HeroStaminaTitle exactly;
        /// heroStaminaTitle would not compile.
        /// </summary>
        public static string HeroStaminaTitle
        {
            get
            {
                return Get("HeroStaminaTitle");
            }
        }

        public static string HeroXPAddedNotification
        {
            get
            {
                return Get("HeroXPAddedNotification");
            }
        }

        /// <summary>
        /// An error key read like any other term. The check that produces the error happens
        /// elsewhere; this getter only supplies the text, and reading it has no side effect beyond
        /// the call to Get.
        /// </summary>
        public static string HimselfReferralError
        {
            get
            {
                return Get("HimselfReferralError");
            }
        }

        public static string HireKnight
        {
            get
            {
                return Get("HireKnight");
            }
        }

        /// <summary>
        /// The prizes tab has a Description key and a Title key. They are fetched independently, so
        /// a view that shows both reads two properties.
        /// </summary>
        public static string HistoryViewPrizesTabDescription
        {
            get
            {
                return Get("HistoryViewPrizesTabDescription");
            }
        }

        public static string HistoryViewPrizesTabTitle
        {
            get
            {
                return Get("HistoryViewPrizesTabTitle");
            }
        }

        public static string HolidayPackDescription
        {
            get
            {
                return Get("HolidayPackDescription");
            }
        }

        public static string HolidayPackTitle
        {
            get
            {
                return Get("HolidayPackTitle");
            }
        }

        /// <summary>
        /// Building entries come in groups: one prefix with the suffixes LongDescription, Name,
        /// ShortDescription and Tip. The groups here are Hospital, House, IronMine, LumberCamp and
        /// Marketplace. Each suffix is its own full literal, so a new building needs every getter
        /// added by hand; no getter builds a key from a prefix at run time.
        /// </summary>
        public static string HospitalBuildingLongDescription
        {
            get
            {
                return Get("HospitalBuildingLongDescription");
            }
        }

        public static string HospitalBuildingName
        {
            get
            {
                return Get("HospitalBuildingName");
            }
        }

        public static string HospitalBuildingShortDescription
        {
            get
            {
                return Get("HospitalBuildingShortDescription");
            }
        }

        public static string HospitalBuildingTip
        {
            get
            {
                return Get("HospitalBuildingTip");
            }
        }

        public static string HospitalMenu
        {
            get
            {
                return Get("HospitalMenu");
            }
        }

        public static string HospitalMoreInfoRighColumnHeader
        {
            get
            {
                return Get("HospitalMoreInfoRighColumnHeader");
            }
        }

        public static string HospitalMoreInformationTooltip
        {
            get
            {
                return Get("HospitalMoreInformationTooltip");
            }
        }

        /// <summary>
        /// Singular and plural are separate keys, Hour and Hours. Nothing in this class looks at a
        /// count, so the caller picks the property. For example, showing 1 hour means reading Hour,
        /// and showing 3 hours means reading Hours.
        /// </summary>
        public static string Hour
        {
            get
            {
                return Get("Hour");
            }
        }

        public static string HourlyIncome
        {
            get
            {
                return Get("HourlyIncome");
            }
        }

        /// <summary>
        /// The plural companion of Hour above. Like every getter here, it takes no arguments, so
        /// any number shown next to the text is supplied by the caller.
        /// </summary>
        public static string Hours
        {
            get
            {
                return Get("Hours");
            }
        }

        public static string HouseBuildingLongDescription
        {
            get
            {
                return Get("HouseBuildingLongDescription");
            }
        }

        public static string HouseBuildingName
        {
            get
            {
                return Get("HouseBuildingName");
            }
        }

        public static string HouseBuildingShortDescription
        {
            get
            {
                return Get("HouseBuildingShortDescription");
            }
        }

        public static string HouseBuildingTip
        {
            get
            {
                return Get("HouseBuildingTip");
            }
        }

        public static string HouseMoreInformationTooltip
        {
            get
            {
                return Get("HouseMoreInformationTooltip");
            }
        }

        /// <summary>
        /// The House header key is HouseRightColumnHeader. The hospital header key above has a
        /// MoreInfo segment that this one lacks. A pattern that derived one header key from the
        /// other would miss, so each header is written out as a full literal.
        /// </summary>
        public static string HouseRightColumnHeader
        {
            get
            {
                return Get("HouseRightColumnHeader");
            }
        }

        public static string HowToScorePoints
        {
            get
            {
                return Get("HowToScorePoints");
            }
        }

        /// <summary>
        /// A tooltip key paired with HowToScorePoints above. It is a distinct term, so a caller
        /// that needs both the label and its tooltip reads both properties.
        /// </summary>
        public static string HowToScorePointsTooltip
        {
            get
            {
                return Get("HowToScorePointsTooltip");
            }
        }

        /// <summary>
        /// This file has eight language-name keys: Hungarian, Icelandic, Indonesian, Italian,
        /// Japanese, Korean, Latvian and Lithuanian. They are read exactly like any other term.
        /// Nothing in this file ties them to a language code or changes the current language when
        /// they are read.
        /// </summary>
        public static string Hungarian
        {
            get
            {
                return Get("Hungarian");
            }
        }

        public static string Icelandic
        {
            get
            {
                return Get("Icelandic");
            }
        }

        public static string InboxMail
        {
            get
            {
                return Get("InboxMail");
            }
        }

        /// <summary>
        /// Attack notifications use a Subtitle key and a TickerText key, and scout notifications
        /// use a matching pair below. These are four independent lookups; reading one never fetches
        /// the other. The same pattern appears again for the login streak keys.
        /// </summary>
        public static string IncomingAttackPushNotificationSubtitle
        {
            get
            {
                return Get("IncomingAttackPushNotificationSubtitle");
            }
        }

        public static string IncomingAttackPushNotificationTickerText
        {
            get
            {
                return Get("IncomingAttackPushNotificationTickerText");
            }
        }

        /// <summary>
        /// Castle targets and tile targets use separate keys, and the March and Scout families
        /// below repeat this split. No getter takes a target parameter, so the caller chooses the
        /// property. Trade has only IncomingTradeTowardsCastle in this file, so there is no tile
        /// getter for trades.
        /// </summary>
        public static string IncomingAttackTowardsCastle
        {
            get
            {
                return Get("IncomingAttackTowardsCastle");
            }
        }

        public static string IncomingAttackTowardsTile
        {
            get
            {
                return Get("IncomingAttackTowardsTile");
            }
        }

        /// <summary>
        /// Only the numbered form of this banner key appears in this file, plain and with a Tile
        /// suffix. The suffix comes after the digit, so the tile key is
        /// IncomingMarchDetailsBannerText2Tile.
        /// </summary>
        public static string IncomingMarchDetailsBannerText2
        {
            get
            {
                return Get("IncomingMarchDetailsBannerText2");
            }
        }

        public static string IncomingMarchDetailsBannerText2Tile
        {
            get
            {
                return Get("IncomingMarchDetailsBannerText2Tile");
            }
        }

        public static string IncomingMarches
        {
            get
            {
                return Get("IncomingMarches");
            }
        }

        /// <summary>
        /// A separate term from IncomingMarches above, even though it shares the prefix. Get always
        /// receives the complete literal, never a prefix, so the two never share a lookup.
        /// </summary>
        public static string IncomingMarchesTeleportPopUp
        {
            get
            {
                return Get("IncomingMarchesTeleportPopUp");
            }
        }

        public static string IncomingMarchTowardsCastle
        {
            get
            {
                return Get("IncomingMarchTowardsCastle");
            }
        }

        public static string IncomingMarchTowardsTile
        {
            get
            {
                return Get("IncomingMarchTowardsTile");
            }
        }

        public static string IncomingScoutPushNotificationSubtitle
        {
            get
            {
                return Get("IncomingScoutPushNotificationSubtitle");
            }
        }

        public static string IncomingScoutPushNotificationTickerText
        {
            get
            {
                return Get("IncomingScoutPushNotificationTickerText");
            }
        }

        public static string IncomingScoutTowardsCastle
        {
            get
            {
                return Get("IncomingScoutTowardsCastle");
            }
        }

        public static string IncomingScoutTowardsTile
        {
            get
            {
                return Get("IncomingScoutTowardsTile");
            }
        }

        public static string IncomingTradeTowardsCastle
        {
            get
            {
                return Get("IncomingTradeTowardsCastle");
            }
        }

        public static string IncreasedCapacity
        {
            get
            {
                return Get("IncreasedCapacity");
            }
        }

        public static string Indonesian
        {
            get
            {
                return Get("Indonesian");
            }
        }

        /// <summary>
        /// InfantryTroops has a general key plus one key for each tier, Tier1 to Tier4. The tier is
        /// fixed in each literal, so code holding a tier as a number must map it to a property
        /// itself. For example, tier 3 maps to InfantryTroopsTier3, and tier 0 or tier 5 has no
        /// getter here.
        /// </summary>
        public static string InfantryTroops
        {
            get
            {
                return Get("InfantryTroops");
            }
        }

        public static string InfantryTroopsTier1
        {
            get
            {
                return Get("InfantryTroopsTier1");
            }
        }

        public static string InfantryTroopsTier2
        {
            get
            {
                return Get("InfantryTroopsTier2");
            }
        }

        public static string InfantryTroopsTier3
        {
            get
            {
                return Get("InfantryTroopsTier3");
            }
        }

        public static string InfantryTroopsTier4
        {
            get
            {
                return Get("InfantryTroopsTier4");
            }
        }

        public static string InfoButton
        {
            get
            {
                return Get("InfoButton");
            }
        }

        public static string Information
        {
            get
            {
                return Get("Information");
            }
        }

        public static string InjuredTroops
        {
            get
            {
                return Get("InjuredTroops");
            }
        }

        /// <summary>
        /// There are five parallel Instant keys: Build, Heal, Research, Train and Upgrade. None is
        /// derived from a shared prefix, so adding another instant action means adding another
        /// getter with its own literal.
        /// </summary>
        public static string InstantBuild
        {
            get
            {
                return Get("InstantBuild");
            }
        }

        public static string InstantHeal
        {
            get
            {
                return Get("InstantHeal");
            }
        }

        public static string InstantResearch
        {
            get
            {
                return Get("InstantResearch");
            }
        }

        public static string InstantTrain
        {
            get
            {
                return Get("InstantTrain");
            }
        }

        public static string InstantUpgrade
        {
            get
            {
                return Get("InstantUpgrade");
            }
        }

        public static string InvalidLoginCredentials
        {
            get
            {
                return Get("InvalidLoginCredentials");
            }
        }

        /// <summary>
        /// The invited-friend report is split into two body keys, a Subtitle key and a Title key.
        /// Filling the report means reading each property that is needed, one Get call apiece. This
        /// class does not join the pieces into one string.
        /// </summary>
        public static string InvitedFriendJoinReportBody
        {
            get
            {
                return Get("InvitedFriendJoinReportBody");
            }
        }

        public static string InvitedFriendJoinReportBodyReffered
        {
            get
            {
                return Get("InvitedFriendJoinReportBodyReffered");
            }
        }

        public static string InvitedFriendJoinReportSubtitle
        {
            get
            {
                return Get("InvitedFriendJoinReportSubtitle");
            }
        }

        public static string InvitedFriendJoinReportTitle
        {
            get
            {
                return Get("InvitedFriendJoinReportTitle");
            }
        }

        public static string InviteFBFriends
        {
            get
            {
                return Get("InviteFBFriends");
            }
        }

        public static string InviteFriends
        {
            get
            {
                return Get("InviteFriends");
            }
        }

        /// <summary>
        /// A sent-invite message and its title are two keys, following the same message-and-title
        /// split used elsewhere in this file.
        /// </summary>
        public static string InviteFriendSentMessage
        {
            get
            {
                return Get("InviteFriendSentMessage");
            }
        }

        public static string InviteFriendSentTitle
        {
            get
            {
                return Get("InviteFriendSentTitle");
            }
        }

        public static string InviteFriendsFacebookText
        {
            get
            {
                return Get("InviteFriendsFacebookText");
            }
        }

        public static string InviteFriendsInfoTip
        {
            get
            {
                return Get("InviteFriendsInfoTip");
            }
        }

        public static string InviteMessage
        {
            get
            {
                return Get("InviteMessage");
            }
        }

        public static string InviteMessageEmailSubject
        {
            get
            {
                return Get("InviteMessageEmailSubject");
            }
        }

        public static string InviteNewMembers
        {
            get
            {
                return Get("InviteNewMembers");
            }
        }

        public static string Invites
        {
            get
            {
                return Get("Invites");
            }
        }

        public static string InviteToAllianceButton
        {
            get
            {
                return Get("InviteToAllianceButton");
            }
        }

        /// <summary>
        /// A capacity label, separate from the IronProduction and IronResource keys below. Each
        /// iron term is fetched on its own, with no shared iron prefix resolved at run time.
        /// </summary>
        public static string IronCapacity
        {
            get
            {
                return Get("IronCapacity");
            }
        }

        public static string IronMineBuildingLongDescription
        {
            get
            {
                return Get("IronMineBuildingLongDescription");
            }
        }

        public static string IronMineBuildingName
        {
            get
            {
                return Get("IronMineBuildingName");
            }
        }

        public static string IronMineBuildingShortDescription
        {
            get
            {
                return Get("IronMineBuildingShortDescription");
            }
        }

        public static string IronMineBuildingTip
        {
            get
            {
                return Get("IronMineBuildingTip");
            }
        }

        public static string IronPack
        {
            get
            {
                return Get("IronPack");
            }
        }

        public static string IronProduction
        {
            get
            {
                return Get("IronProduction");
            }
        }

        /// <summary>
        /// Booster keys come in four forms: Description, ItemDescription, ItemTitle and Title. Both
        /// the property and the key start with a lowercase letter. The same four appear for lordXp,
        /// marchSize and marchSpeed below, while kingdomPass has only Description and Title. A
        /// caller must not assume all four forms exist for every booster.
        /// </summary>
        public static string ironProductionBoosterDescription
        {
            get
            {
                return Get("ironProductionBoosterDescription");
            }
        }

        public static string ironProductionBoosterItemDescription
        {
            get
            {
                return Get("ironProductionBoosterItemDescription");
            }
        }

        public static string ironProductionBoosterItemTitle
        {
            get
            {
                return Get("ironProductionBoosterItemTitle");
            }
        }

        public static string ironProductionBoosterTitle
        {
            get
            {
                return Get("ironProductionBoosterTitle");
            }
        }

        public static string IronResource
        {
            get
            {
                return Get("IronResource");
            }
        }

        public static string Italian
        {
            get
            {
                return Get("Italian");
            }
        }

        /// <summary>
        /// Here the name and the key differ. The key is Italic-Reference, and the property uses an
        /// underscore in its place because a hyphen is not allowed in a C# identifier. Searching
        /// call sites for the key string finds only this literal, not any property with that exact
        /// name.
        /// </summary>
        public static string Italic_Reference
        {
            get
            {
                return Get("Italic-Reference");
            }
        }

        public static string ItemGoToStoreButton
        {
            get
            {
                return Get("ItemGoToStoreButton");
            }
        }

        /// <summary>
        /// ItemPeaceShield and ItemPeaceShieldMarchesActive are separate keys. This class reads no
        /// game state, so choosing the second when it applies is left entirely to the caller.
        /// </summary>
        public static string ItemPeaceShield
        {
            get
            {
                return Get("ItemPeaceShield");
            }
        }

        public static string ItemPeaceShieldMarchesActive
        {
            get
            {
                return Get("ItemPeaceShieldMarchesActive");
            }
        }

        public static string ItemResourcesOverflow
        {
            get
            {
                return Get("ItemResourcesOverflow");
            }
        }

        public static string ItemResourcesPreset
        {
            get
            {
                return Get("ItemResourcesPreset");
            }
        }

        public static string Items
        {
            get
            {
                return Get("Items");
            }
        }

        public static string ItemsBottomMenu
        {
            get
            {
                return Get("ItemsBottomMenu");
            }
        }

        /// <summary>
        /// Four keys end in HowManyItems: General, GetSelect, Resources and UseSelect. Each is read
        /// separately, and none falls back to another. A caller that wants the General wording must
        /// ask for ItemsGeneralHowManyItems explicitly.
        /// </summary>
        public static string ItemsGeneralHowManyItems
        {
            get
            {
                return Get("ItemsGeneralHowManyItems");
            }
        }

        public static string ItemsGetSelectHowManyItems
        {
            get
            {
                return Get("ItemsGetSelectHowManyItems");
            }
        }

        /// <summary>
        /// The Get and Use confirmation keys differ by one word. A caller that switches between
        /// getting and using items must switch properties too, since no getter takes a mode.
        /// </summary>
        public static string ItemsMultipleGetMessageConfirmation
        {
            get
            {
                return Get("ItemsMultipleGetMessageConfirmation");
            }
        }

        public static string ItemsMultipleUseMessageConfirmation
        {
            get
            {
                return Get("ItemsMultipleUseMessageConfirmation");
            }
        }

        public static string ItemsResourceDescription
        {
            get
            {
                return Get("ItemsResourceDescription");
            }
        }

        public static string ItemsResourcesAddedNotification
        {
            get
            {
                return Get("ItemsResourcesAddedNotification");
            }
        }

        public static string ItemsResourcesHowManyItems
        {
            get
            {
                return Get("ItemsResourcesHowManyItems");
            }
        }

        public static string ItemsResourcesObtain
        {
            get
            {
                return Get("ItemsResourcesObtain");
            }
        }

        public static string ItemsResourcesToolTip
        {
            get
            {
                return Get("ItemsResourcesToolTip");
            }
        }

        public static string ItemsUseSelectHowManyItems
        {
            get
            {
                return Get("ItemsUseSelectHowManyItems");
            }
        }

        public static string Japanese
        {
            get
            {
                return Get("Japanese");
            }
        }

        public static string JoanofArc
        {
            get
            {
                return Get("JoanofArc");
            }
        }

        public static string Join
        {
            get
            {
                return Get("Join");
            }
        }

        public static string JoinAlliance
        {
            get
            {
                return Get("JoinAlliance");
            }
        }

        /// <summary>
        /// Joining an alliance has a Failed key, a Success key and a generic error Text and Title
        /// pair. This class does not map a result code to any of them, so the caller picks the key
        /// from its own outcome.
        /// </summary>
        public static string JoinAllianceFailed
        {
            get
            {
                return Get("JoinAllianceFailed");
            }
        }

        public static string JoinAllianceGenericErrorText
        {
            get
            {
                return Get("JoinAllianceGenericErrorText");
            }
        }

        public static string JoinAllianceGenericErrorTitle
        {
            get
            {
                return Get("JoinAllianceGenericErrorTitle");
            }
        }

        public static string JoinAllianceSuccess
        {
            get
            {
                return Get("JoinAllianceSuccess");
            }
        }

        /// <summary>
        /// The rally notice has a Message key and a Title key, following the same message-and-title
        /// split used elsewhere in this file.
        /// </summary>
        public static string JoinRallyNoticeTroopsNoRecallMessage
        {
            get
            {
                return Get("JoinRallyNoticeTroopsNoRecallMessage");
            }
        }

        public static string JoinRallyNoticeTroopsNoRecallTitle
        {
            get
            {
                return Get("JoinRallyNoticeTroopsNoRecallTitle");
            }
        }

        public static string JoinReward
        {
            get
            {
                return Get("JoinReward");
            }
        }

        /// <summary>
        /// Kick follows the same one-key-per-outcome split as joining, with KickFailed and
        /// KickSuccess. KickMembers and KickUserPopUp are further separate terms.
        /// </summary>
        public static string Kick
        {
            get
            {
                return Get("Kick");
            }
        }

        public static string KickedFromServerMessage
        {
            get
            {
                return Get("KickedFromServerMessage");
            }
        }

        public static string KickFailed
        {
            get
            {
                return Get("KickFailed");
            }
        }

        public static string KickMembers
        {
            get
            {
                return Get("KickMembers");
            }
        }

        public static string KickSuccess
        {
            get
            {
                return Get("KickSuccess");
            }
        }

        public static string KickUserPopUp
        {
            get
            {
                return Get("KickUserPopUp");
            }
        }

        public static string Killed
        {
            get
            {
                return Get("Killed");
            }
        }

        public static string Kills
        {
            get
            {
                return Get("Kills");
            }
        }

        public static string KingArthur
        {
            get
            {
                return Get("KingArthur");
            }
        }

        /// <summary>
        /// Kingdom and KingdomUppercase are two stored terms. The uppercase form is fetched under
        /// its own key, not made by upper-casing the Kingdom result. The two can therefore drift
        /// apart if one term is edited without the other.
        /// </summary>
        public static string Kingdom
        {
            get
            {
                return Get("Kingdom");
            }
        }

        public static string KingdomCoord
        {
            get
            {
                return Get("KingdomCoord");
            }
        }

        public static string kingdomPassBoosterDescription
        {
            get
            {
                return Get("kingdomPassBoosterDescription");
            }
        }

        public static string kingdomPassBoosterTitle
        {
            get
            {
                return Get("kingdomPassBoosterTitle");
            }
        }

        /// <summary>
        /// The expired-pass report uses Message, Subtitle and Title keys. Each is requested on its
        /// own, so a report that shows all three costs three Get calls.
        /// </summary>
        public static string KingdomPassExpiredReportMessage
        {
            get
            {
                return Get("KingdomPassExpiredReportMessage");
            }
        }

        public static string KingdomPassExpiredReportSubtitle
        {
            get
            {
                return Get("KingdomPassExpiredReportSubtitle");
            }
        }

        public static string KingdomPassExpiredReportTitle
        {
            get
            {
                return Get("KingdomPassExpiredReportTitle");
            }
        }

        public static string KingdomUppercase
        {
            get
            {
                return Get("KingdomUppercase");
            }
        }

        public static string KingTax
        {
            get
            {
                return Get("KingTax");
            }
        }

        public static string KingTaxReduction
        {
            get
            {
                return Get("KingTaxReduction");
            }
        }

        public static string KnightHiredText
        {
            get
            {
                return Get("KnightHiredText");
            }
        }

        public static string KnightSelectTroopsText
        {
            get
            {
                return Get("KnightSelectTroopsText");
            }
        }

        /// <summary>
        /// The Knights Hall does not use the four-suffix building layout. This file has only
        /// KnightsHallBuilding and KnightsHallBuildingDescription for it. Code written against the
        /// Name, ShortDescription, LongDescription and Tip layout finds no Name or Tip getter here.
        /// </summary>
        public static string KnightsHallBuilding
        {
            get
            {
                return Get("KnightsHallBuilding");
            }
        }

        public static string KnightsHallBuildingDescription
        {
            get
            {
                return Get("KnightsHallBuildingDescription");
            }
        }

        public static string Korean
        {
            get
            {
                return Get("Korean");
            }
        }

        /// <summary>
        /// The Kvk getters take no kingdom or event id. The same key is requested whichever event
        /// is running, and any per-event values come from the caller.
        /// </summary>
        public static string KvkAlliancePointsDescription
        {
            get
            {
                return Get("KvkAlliancePointsDescription");
            }
        }

        public static string KvkAlliancePointsTitle
        {
            get
            {
                return Get("KvkAlliancePointsTitle");
            }
        }

        public static string KvkAlliancePrizesTitle
        {
            get
            {
                return Get("KvkAlliancePrizesTitle");
            }
        }

        public static string KvkCombatants
        {
            get
            {
                return Get("KvkCombatants");
            }
        }

        public static string KvkDescription
        {
            get
            {
                return Get("KvkDescription");
            }
        }

        public static string KvkDescriptionKill
        {
            get
            {
                return Get("KvkDescriptionKill");
            }
        }

        /// <summary>
        /// The Injure tiers and the Kill tiers below each run from 1 to 4, with the tier fixed in
        /// the literal. A caller that holds the tier as an int must map 1 to 4 onto these getters;
        /// other values have none.
        /// </summary>
        public static string KvkEventInjureTier1
        {
            get
            {
                return Get("KvkEventInjureTier1");
            }
        }

        public static string KvkEventInjureTier2
        {
            get
            {
                return Get("KvkEventInjureTier2");
            }
        }

        public static string KvkEventInjureTier3
        {
            get
            {
                return Get("KvkEventInjureTier3");
            }
        }

        public static string KvkEventInjureTier4
        {
            get
            {
                return Get("KvkEventInjureTier4");
            }
        }

        public static string KvKEventKillTier1
        {
            get
            {
                return Get("KvKEventKillTier1");
            }
        }

        public static string KvkEventKillTier2
        {
            get
            {
                return Get("KvkEventKillTier2");
            }
        }

        public static string KvkEventKillTier3
        {
            get
            {
                return Get("KvkEventKillTier3");
            }
        }

        public static string KvkEventKillTier4
        {
            get
            {
                return Get("KvkEventKillTier4");
            }
        }

        public static string KvkEventTitle
        {
            get
            {
                return Get("KvkEventTitle");
            }
        }

        public static string KvkGoToKingdomButton
        {
            get
            {
                return Get("KvkGoToKingdomButton");
            }
        }

        public static string KvkHistoryWinner
        {
            get
            {
                return Get("KvkHistoryWinner");
            }
        }

        /// <summary>
        /// The help text is split into a button label and four description keys: general,
        /// leaderboards, points and winning kingdom. It also has two title keys. Building the full
        /// help view reads several getters, each with its own Get call.
        /// </summary>
        public static string KvkHowItWorksButton
        {
            get
            {
                return Get("KvkHowItWorksButton");
            }
        }

        public static string KvkHowItWorksDescription
        {
            get
            {
                return Get("KvkHowItWorksDescription");
            }
        }

        public static string KvkHowItWorksLeaderboardsDescription
        {
            get
            {
                return Get("KvkHowItWorksLeaderboardsDescription");
            }
        }

        public static string KvkHowItWorksLeaderboardTitle
        {
            get
            {
                return Get("KvkHowItWorksLeaderboardTitle");
            }
        }

        public static string KvkHowItWorksPointsDescription
        {
            get
            {
                return Get("KvkHowItWorksPointsDescription");
            }
        }

        public static string KvkHowItWorksWinningKingdomDescription
        {
            get
            {
                return Get("KvkHowItWorksWinningKingdomDescription");
            }
        }

        public static string KvkHowItWorksWinningKingdomTitle
        {
            get
            {
                return Get("KvkHowItWorksWinningKingdomTitle");
            }
        }

        /// <summary>
        /// Both KvkDescription and KvkMyPointsDescription have a Kill variant. No getter takes an
        /// event-type flag, so the caller chooses between the plain property and the Kill property.
        /// </summary>
        public static string KvkMyPointsDescription
        {
            get
            {
                return Get("KvkMyPointsDescription");
            }
        }

        public static string KvkMyPointsDescriptionKill
        {
            get
            {
                return Get("KvkMyPointsDescriptionKill");
            }
        }

        public static string KvkMyPointsTitle
        {
            get
            {
                return Get("KvkMyPointsTitle");
            }
        }

        public static string KvkMyPrizesTitle
        {
            get
            {
                return Get("KvkMyPrizesTitle");
            }
        }

        public static string KvkTeleportPopupText
        {
            get
            {
                return Get("KvkTeleportPopupText");
            }
        }

        public static string KvkTop100PlayersTitle
        {
            get
            {
                return Get("KvkTop100PlayersTitle");
            }
        }

        public static string KvkTop10AlliancesTitle
        {
            get
            {
                return Get("KvkTop10AlliancesTitle");
            }
        }

        public static string KvkWinnersPrizeDescription
        {
            get
            {
                return Get("KvkWinnersPrizeDescription");
            }
        }

        public static string KvkWinnersPrizeTitle
        {
            get
            {
                return Get("KvkWinnersPrizeTitle");
            }
        }

        public static string LandmarkChangePosition
        {
            get
            {
                return Get("LandmarkChangePosition");
            }
        }

        public static string Language
        {
            get
            {
                return Get("Language");
            }
        }

        public static string LanguageSettings
        {
            get
            {
                return Get("LanguageSettings");
            }
        }

        /// <summary>
        /// There are two last-seen keys: a general one and LastSeeonOnlineToday. No date check
        /// happens here, so deciding whether the today form applies is up to the caller.
        /// </summary>
        public static string LastSeenOnline
        {
            get
            {
                return Get("LastSeenOnline");
            }
        }

        public static string LastSeeonOnlineToday
        {
            get
            {
                return Get("LastSeeonOnlineToday");
            }
        }

        public static string Latvian
        {
            get
            {
                return Get("Latvian");
            }
        }

        public static string Leader
        {
            get
            {
                return Get("Leader");
            }
        }

        public static string LeadershipTransferedFailedDescription
        {
            get
            {
                return Get("LeadershipTransferedFailedDescription");
            }
        }

        /// <summary>
        /// Failed and successful leadership transfers each have a title key and a description key,
        /// four getters in all. None is derived from another.
        /// </summary>
        public static string LeadershipTransferedSuccesfulDescription
        {
            get
            {
                return Get("LeadershipTransferedSuccesfulDescription");
            }
        }

        public static string LeadershipTransferFailed
        {
            get
            {
                return Get("LeadershipTransferFailed");
            }
        }

        public static string LeadershipTransferSuccesful
        {
            get
            {
                return Get("LeadershipTransferSuccesful");
            }
        }

        public static string LeaveAlliance
        {
            get
            {
                return Get("LeaveAlliance");
            }
        }

        public static string LeaveAllianceFailed
        {
            get
            {
                return Get("LeaveAllianceFailed");
            }
        }

        public static string LeaveAllianceSuccess
        {
            get
            {
                return Get("LeaveAllianceSuccess");
            }
        }

        public static string LeaveConversation
        {
            get
            {
                return Get("LeaveConversation");
            }
        }

        public static string LeaveConversationConfirmation
        {
            get
            {
                return Get("LeaveConversationConfirmation");
            }
        }

        public static string LegendaryDailyQuest
        {
            get
            {
                return Get("LegendaryDailyQuest");
            }
        }

        public static string Level
        {
            get
            {
                return Get("Level");
            }
        }

        /// <summary>
        /// LevelUp and LevelUP below differ only in the case of one letter. C# identifiers are
        /// case-sensitive, so both compile as separate properties, and each sends its own literal
        /// to Get. Merging or renaming them case-insensitively would make the names collide and
        /// would drop one of the two lookups.
        /// </summary>
        public static string LevelUp
        {
            get
            {
                return Get("LevelUp");
            }
        }

        public static string LevelUP
        {
            get
            {
                return Get("LevelUP");
            }
        }

        public static string leveluppackDescription
        {
            get
            {
                return Get("leveluppackDescription");
            }
        }

        public static string leveluppackTitle
        {
            get
            {
                return Get("leveluppackTitle");
            }
        }

        public static string Lithuanian
        {
            get
            {
                return Get("Lithuanian");
            }
        }

        public static string Loading
        {
            get
            {
                return Get("Loading");
            }
        }

        public static string LoadingFriendsListGoldMine
        {
            get
            {
                return Get("LoadingFriendsListGoldMine");
            }
        }

        public static string LoadingGame
        {
            get
            {
                return Get("LoadingGame");
            }
        }

        /// <summary>
        /// The login-streak notification follows the Subtitle and TickerText split used for
        /// incoming attacks and scouts. The two keys are independent lookups.
        /// </summary>
        public static string LoginStreakDangerPushNotificationSubtitle
        {
            get
            {
                return Get("LoginStreakDangerPushNotificationSubtitle");
            }
        }

        public static string LoginStreakDangerPushNotificationTickerText
        {
            get
            {
                return Get("LoginStreakDangerPushNotificationTickerText");
            }
        }

        /// <summary>
        /// Logout and LogOut below are another pair that differs only in letter case. Both exist as
        /// distinct properties with distinct literals, so callers using one do not read the term
        /// behind the other.
        /// </summary>
        public static string Logout
        {
            get
            {
                return Get("Logout");
            }
        }

        public static string LogOut
        {
            get
            {
                return Get("LogOut");
            }
        }

        public static string LordAway
        {
            get
            {
                return Get("LordAway");
            }
        }

        public static string LordBonusesInfo
        {
            get
            {
                return Get("LordBonusesInfo");
            }
        }

        public static string LordBoosts
        {
            get
            {
                return Get("LordBoosts");
            }
        }

        public static string LordDefending
        {
            get
            {
                return Get("LordDefending");
            }
        }

        public static string LordInfo
        {
            get
            {
                return Get("LordInfo");
            }
        }

        public static string LordMoreMenu
        {
            get
            {
                return Get("LordMoreMenu");
            }
        }

        public static string LordName
        {
            get
            {
                return Get("LordName");
            }
        }

        public static string LordOfPlayerName
        {
            get
            {
                return Get("LordOfPlayerName");
            }
        }

        public static string LordSkillTree
        {
            get
            {
                return Get("LordSkillTree");
            }
        }

        public static string LordSkillTreeToolTip
        {
            get
            {
                return Get("LordSkillTreeToolTip");
            }
        }

        public static string LordXP
        {
            get
            {
                return Get("LordXP");
            }
        }

        /// <summary>
        /// Casing varies within the lord XP family. LordXP ends in a capital P.
        /// lordXpItemDescription and lordXpItemTitle start lowercase, while LordXpItemMissing and
        /// LordXPShortTitle start uppercase. Each property matches its key exactly, so callers must
        /// use each exact name.
        /// </summary>
        public static string LordXpBonus
        {
            get
            {
                return Get("LordXpBonus");
            }
        }

        public static string lordXpBoosterDescription
        {
            get
            {
                return Get("lordXpBoosterDescription");
            }
        }

        public static string lordXpBoosterItemDescription
        {
            get
            {
                return Get("lordXpBoosterItemDescription");
            }
        }

        public static string lordXpBoosterItemTitle
        {
            get
            {
                return Get("lordXpBoosterItemTitle");
            }
        }

        public static string lordXpBoosterTitle
        {
            get
            {
                return Get("lordXpBoosterTitle");
            }
        }

        public static string lordXpItemDescription
        {
            get
            {
                return Get("lordXpItemDescription");
            }
        }

        public static string LordXpItemMissing
        {
            get
            {
                return Get("LordXpItemMissing");
            }
        }

        public static string lordXpItemTitle
        {
            get
            {
                return Get("lordXpItemTitle");
            }
        }

        public static string LordXPShortTitle
        {
            get
            {
                return Get("LordXPShortTitle");
            }
        }

        public static string LostConnection
        {
            get
            {
                return Get("LostConnection");
            }
        }

        public static string Loyalty
        {
            get
            {
                return Get("Loyalty");
            }
        }

        public static string LumberCampBuildingLongDescription
        {
            get
            {
                return Get("LumberCampBuildingLongDescription");
            }
        }

        public static string LumberCampBuildingName
        {
            get
            {
                return Get("LumberCampBuildingName");
            }
        }

        public static string LumberCampBuildingShortDescription
        {
            get
            {
                return Get("LumberCampBuildingShortDescription");
            }
        }

        public static string LumberCampBuildingTip
        {
            get
            {
                return Get("LumberCampBuildingTip");
            }
        }

        /// <summary>
        /// The mail menu labels are MailAll, MailBottomMenu and MailMenu. They use the same
        /// BottomMenu suffix as ItemsBottomMenu above, but the suffix is part of a full literal,
        /// not appended at run time.
        /// </summary>
        public static string MailAll
        {
            get
            {
                return Get("MailAll");
            }
        }

        public static string MailBottomMenu
        {
            get
            {
                return Get("MailBottomMenu");
            }
        }

        public static string MailMenu
        {
            get
            {
                return Get("MailMenu");
            }
        }

        public static string MaintenanceDescription
        {
            get
            {
                return Get("MaintenanceDescription");
            }
        }

        public static string MaintenanceTitle
        {
            get
            {
                return Get("MaintenanceTitle");
            }
        }

        public static string Manage
        {
            get
            {
                return Get("Manage");
            }
        }

        public static string ManageAlliance
        {
            get
            {
                return Get("ManageAlliance");
            }
        }

        /// <summary>
        /// The March prefix is shared here only in the names. Get receives each full literal, so
        /// grouping or reordering these getters does not change what any of them returns.
        /// </summary>
        public static string March
        {
            get
            {
                return Get("March");
            }
        }

        public static string MarchCapacity
        {
            get
            {
                return Get("MarchCapacity");
            }
        }

        public static string MarchCategoryRecommenedQuest
        {
            get
            {
                return Get("MarchCategoryRecommenedQuest");
            }
        }

        public static string MarchesMenu
        {
            get
            {
                return Get("MarchesMenu");
            }
        }

        public static string Marching
        {
            get
            {
                return Get("Marching");
            }
        }

        public static string MarchingTo
        {
            get
            {
                return Get("MarchingTo");
            }
        }

        /// <summary>
        /// MarchMenu and MarchesMenu above are distinct keys, and the MarchMenu… keys below are
        /// separate terms again. Each property maps to exactly one literal.
        /// </summary>
        public static string MarchMenu
        {
            get
            {
                return Get("MarchMenu");
            }
        }

        public static string MarchMenuCollisionWarning
        {
            get
            {
                return Get("MarchMenuCollisionWarning");
            }
        }

        public static string MarchMenuDescription
        {
            get
            {
                return Get("MarchMenuDescription");
            }
        }

        public static string MarchMenuGoTo
        {
            get
            {
                return Get("MarchMenuGoTo");
            }
        }

        public static string MarchMenuRecall
        {
            get
            {
                return Get("MarchMenuRecall");
            }
        }

        public static string MarchMenuSpeedUp
        {
            get
            {
                return Get("MarchMenuSpeedUp");
            }
        }

        public static string MarchMenuTip
        {
            get
            {
                return Get("MarchMenuTip");
            }
        }

        public static string MarchMenuTroops
        {
            get
            {
                return Get("MarchMenuTroops");
            }
        }

        public static string MarchNoTroops
        {
            get
            {
                return Get("MarchNoTroops");
            }
        }

        public static string MarchPreset
        {
            get
            {
                return Get("MarchPreset");
            }
        }

        public static string MarchPresetNotSet
        {
            get
            {
                return Get("MarchPresetNotSet");
            }
        }

        public static string MarchPresetsTabTitle
        {
            get
            {
                return Get("MarchPresetsTabTitle");
            }
        }

        /// <summary>
        /// Five getters combine March and Recall: MarchMenuRecall, MarchRecall,
        /// MarchRecallDescription, MarchRecallInfo and MarchRecallInfoDescription. Each reads its
        /// own term, so changing recall wording can mean updating several terms.
        /// </summary>
        public static string MarchRecall
        {
            get
            {
                return Get("MarchRecall");
            }
        }

        public static string MarchRecallDescription
        {
            get
            {
                return Get("MarchRecallDescription");
            }
        }

        public static string MarchRecallInfo
        {
            get
            {
                return Get("MarchRecallInfo");
            }
        }

        public static string MarchRecallInfoDescription
        {
            get
            {
                return Get("MarchRecallInfoDescription");
            }
        }

        /// <summary>
        /// Gather returns have both InsideText and InsideDetailsText keys. The scout return has
        /// only InsideDetailsText in this file, so there is no scout InsideText getter to pair with
        /// it.
        /// </summary>
        public static string MarchReturnGatherReportInsideDetailsText
        {
            get
            {
                return Get("MarchReturnGatherReportInsideDetailsText");
            }
        }

        public static string MarchReturnGatherReportInsideText
        {
            get
            {
                return Get("MarchReturnGatherReportInsideText");
            }
        }

        public static string MarchReturnScoutReportInsideDetailsText
        {
            get
            {
                return Get("MarchReturnScoutReportInsideDetailsText");
            }
        }

        public static string MarchSelectTroops
        {
            get
            {
                return Get("MarchSelectTroops");
            }
        }

        /// <summary>
        /// The over-capacity message and title are two keys. The getters only supply text; the
        /// comparison of march size against capacity is not made here.
        /// </summary>
        public static string MarchSizeBiggerThanCapacityMessage
        {
            get
            {
                return Get("MarchSizeBiggerThanCapacityMessage");
            }
        }

        public static string MarchSizeBiggerThanCapacityTitle
        {
            get
            {
                return Get("MarchSizeBiggerThanCapacityTitle");
            }
        }

        public static string marchSizeBoosterDescription
        {
            get
            {
                return Get("marchSizeBoosterDescription");
            }
        }

        public static string marchSizeBoosterItemDescription
        {
            get
            {
                return Get("marchSizeBoosterItemDescription");
            }
        }

        public static string marchSizeBoosterItemTitle
        {
            get
            {
                return Get("marchSizeBoosterItemTitle");
            }
        }

        public static string marchSizeBoosterTitle
        {
            get
            {
                return Get("marchSizeBoosterTitle");
            }
        }

        public static string marchSpeedBoosterDescription
        {
            get
            {
                return Get("marchSpeedBoosterDescription");
            }
        }

        public static string marchSpeedBoosterItemDescription
        {
            get
            {
                return Get("marchSpeedBoosterItemDescription");
            }
        }

        public static string marchSpeedBoosterItemTitle
        {
            get
            {
                return Get("marchSpeedBoosterItemTitle");
            }
        }

        public static string marchSpeedBoosterTitle
        {
            get
            {
                return Get("marchSpeedBoosterTitle");
            }
        }

        public static string MarchTargetNotSameKingdomTitle
        {
            get
            {
                return Get("MarchTargetNotSameKingdomTitle");
            }
        }

        public static string MarchTargetNotSameKingdomTMessage
        {
            get
            {
                return Get("MarchTargetNotSameKingdomTMessage");
            }
        }

        /// <summary>
        /// MarchType is the label key, and Attack, Gather, Scout and Trade each have one key. No
        /// getter takes a type value, so a caller holding a march type maps it to one of these four
        /// properties, and any other type has no text here.
        /// </summary>
        public static string MarchType
        {
            get
            {
                return Get("MarchType");
            }
        }

        public static string MarchTypeAttack
        {
            get
            {
                return Get("MarchTypeAttack");
            }
        }

        public static string MarchTypeGather
        {
            get
            {
                return Get("MarchTypeGather");
            }
        }

        public static string MarchTypeScout
        {
            get
            {
                return Get("MarchTypeScout");
            }
        }

        public static string MarchTypeTrade
        {
            get
            {
                return Get("MarchTypeTrade");
            }
        }

        public static string MarchWithNoLord
        {
            get
            {
                return Get("MarchWithNoLord");
            }
        }

        /// <summary>
        /// This is the last building group in this file, with the same four suffixes as the
        /// Hospital group. Like every getter here, it runs Get each time it is read. A caller
        /// reading it many times repeats the lookup each time unless it keeps the returned string.
        /// </summary>
        public static string MarketplaceBuildingLongDescription
        {
            get
            {
                return Get("MarketplaceBuildingLongDescription");
            }
        }

        public static string MarketplaceBuildingName
        {
            get
            {
                return Get("MarketplaceBuildingName");
            }
        }

        public static string MarketplaceBuildingShortDescription
        {
            get
            {
                return Get("MarketplaceBuildingShortDescription");
            }
        }

        public static string MarketplaceBuildingTip
        {
            get
            {
                return Get("MarketplaceBuildingTip");
            }
        }
    }
}
