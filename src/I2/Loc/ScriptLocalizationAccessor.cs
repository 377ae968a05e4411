/*
 * Exposes read-only static string properties on ScriptLocalization. Each property sends one fixed
 * key to Get and returns what Get returns, so callers can write a property name in place of a raw
 * key string. None of the properties holds state or stores a result, so every read calls Get
 * again. A property's name matches its key letter for letter, including case, except where the key
 * contains a hyphen; an identifier cannot contain one, so the property uses an underscore there.
 * Related keys sit next to each other as separate properties, and the file offers no way to pick
 * one by number or reason at runtime.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// There is no setter, so assigning to this property will not compile, and the text can
        /// change only through what Get returns for the key. The same holds for every property
        /// below.
        /// </summary>
        public static string RefreshVipMissionsItemTitle
        {
            // The string literal is the only link between this property and its text. Renaming the
            // property leaves the lookup as it is, but editing the literal changes which entry Get
            // is asked for.
            get { return Get("RefreshVipMissionsItemTitle"); }
        }
        /// <summary>
        /// The key contains a hyphen, so the property name puts an underscore in its place. For
        /// example, reading RegularMono_Reference calls Get with "RegularMono-Reference".
        /// </summary>
        public static string RegularMono_Reference
        {
            // Keep the hyphen in this literal. Writing the property's underscore here would pass
            // Get a different string.
            get { return Get("RegularMono-Reference"); }
        }
        /// <summary>
        /// This uses the same hyphen-to-underscore mapping: Regular_Reference reads
        /// "Regular-Reference". It forms a set of three with the Mono and Serif properties on
        /// either side, and all three share the "-Reference" suffix.
        /// </summary>
        public static string Regular_Reference
        {
            get { return Get("Regular-Reference"); }
        }
        /// <summary>
        /// The Serif member of the "-Reference" set. Like its two neighbours, only its literal
        /// keeps the hyphen.
        /// </summary>
        public static string RegularSerif_Reference
        {
            get { return Get("RegularSerif-Reference"); }
        }
        /// <summary>
        /// Reinforce, ReinforceCapacity and Reinforcing are three unrelated keys as far as this
        /// code goes. Each property reads only its own entry, so a caller that needs a base word
        /// and a variant makes two separate Get calls.
        /// </summary>
        public static string Reinforce
        {
            get { return Get("Reinforce"); }
        }
        public static string ReinforceCapacity
        {
            get { return Get("ReinforceCapacity"); }
        }
        /// <summary>
        /// Message and MessageTitle keys come in pairs here and in the next few properties. A
        /// caller showing a titled message reads both properties, and each read is an independent
        /// Get call; nothing in this code ties the two results together.
        /// </summary>
        public static string ReinforcementReceivedMessage
        {
            get { return Get("ReinforcementReceivedMessage"); }
        }
        public static string ReinforcementReceivedMessageTitle
        {
            get { return Get("ReinforcementReceivedMessageTitle"); }
        }
        public static string ReinforcementSentMessage
        {
            get { return Get("ReinforcementSentMessage"); }
        }
        public static string ReinforcementSentMessageTitle
        {
            get { return Get("ReinforcementSentMessageTitle"); }
        }
        /// <summary>
        /// Push-notification keys come as a Subtitle and TickerText pair. The same pairing appears
        /// again for research completion, the second day and the secret gift further down. Each
        /// half is fetched on its own.
        /// </summary>
        public static string ReinforcementsReceivedPushNotificationSubtitle
        {
            get { return Get("ReinforcementsReceivedPushNotificationSubtitle"); }
        }
        public static string ReinforcementsReceivedPushNotificationTickerText
        {
            get { return Get("ReinforcementsReceivedPushNotificationTickerText"); }
        }
        /// <summary>
        /// The "sent home" pair uses Title rather than MessageTitle, unlike the received and sent
        /// pairs above it. Callers must use the exact property name, because no shared suffix
        /// scheme is enforced.
        /// </summary>
        public static string ReinforcementsSentHomeMessage
        {
            get { return Get("ReinforcementsSentHomeMessage"); }
        }
        public static string ReinforcementsSentHomeTitle
        {
            get { return Get("ReinforcementsSentHomeTitle"); }
        }
        public static string ReinforceWindowTitle
        {
            get { return Get("ReinforceWindowTitle"); }
        }
        public static string ReinforceWindowToolTip
        {
            get { return Get("ReinforceWindowToolTip"); }
        }
        public static string Reinforcing
        {
            get { return Get("Reinforcing"); }
        }
        /// <summary>
        /// The Replace keys pair a Description with a PopUp for boosts and shields. The
        /// attack/defense boost has only a Description key in this set.
        /// </summary>
        public static string ReplaceAttackDefenseBoostDescription
        {
            get { return Get("ReplaceAttackDefenseBoostDescription"); }
        }
        public static string ReplaceBoostDescription
        {
            get { return Get("ReplaceBoostDescription"); }
        }
        public static string ReplaceBoostPopUp
        {
            get { return Get("ReplaceBoostPopUp"); }
        }
        public static string ReplaceShieldDescription
        {
            get { return Get("ReplaceShieldDescription"); }
        }
        public static string ReplaceShieldPopUp
        {
            get { return Get("ReplaceShieldPopUp"); }
        }
        /// <summary>
        /// Report keys come in triples of Subtitle, Text and Title, shown here for the front pass
        /// and below for the king tax. A report view built from these reads three properties, which
        /// means three Get calls.
        /// </summary>
        public static string ReportFrontPassExpiredSubtitle
        {
            get { return Get("ReportFrontPassExpiredSubtitle"); }
        }
        public static string ReportFrontPassExpiredText
        {
            get { return Get("ReportFrontPassExpiredText"); }
        }
        public static string ReportFrontPassExpiredTitle
        {
            get { return Get("ReportFrontPassExpiredTitle"); }
        }
        public static string ReportKingTaxSubtitle
        {
            get { return Get("ReportKingTaxSubtitle"); }
        }
        public static string ReportKingTaxText
        {
            get { return Get("ReportKingTaxText"); }
        }
        public static string ReportKingTaxTitle
        {
            get { return Get("ReportKingTaxTitle"); }
        }
        /// <summary>
        /// ReportsTab stands alone. It is not part of any Subtitle/Text/Title triple even though it
        /// shares the Report prefix.
        /// </summary>
        public static string ReportsTab
        {
            get { return Get("ReportsTab"); }
        }
        /// <summary>
        /// Requirements and RequirementsNotMet are separate keys. The longer key is not built from
        /// the shorter one in this code.
        /// </summary>
        public static string Requirements
        {
            get { return Get("Requirements"); }
        }
        public static string RequirementsNotMet
        {
            get { return Get("RequirementsNotMet"); }
        }
        public static string Research
        {
            get { return Get("Research"); }
        }
        /// <summary>
        /// Many research entries come as a name key plus a Details key, and some also have a Bonus
        /// key. Here ResearchAdvancedVault, ResearchAdvancedVaultBonus and
        /// ResearchAdvancedVaultDetails make such a triple. Each is its own property with its own
        /// Get call.
        /// </summary>
        public static string ResearchAdvancedVault
        {
            get { return Get("ResearchAdvancedVault"); }
        }
        public static string ResearchAdvancedVaultBonus
        {
            get { return Get("ResearchAdvancedVaultBonus"); }
        }
        public static string ResearchAdvancedVaultDetails
        {
            get { return Get("ResearchAdvancedVaultDetails"); }
        }
        /// <summary>
        /// Troop-unit research keys, such as this one, ballista, catapult and the later unit names,
        /// come as name and Details pairs with no Bonus key.
        /// </summary>
        public static string ResearchArmoredSwordsmen
        {
            get { return Get("ResearchArmoredSwordsmen"); }
        }
        public static string ResearchArmoredSwordsmenDetails
        {
            get { return Get("ResearchArmoredSwordsmenDetails"); }
        }
        /// <summary>
        /// The rally-capacity research has the full name, Bonus and Details triple, as does the
        /// wonder rally-capacity set near the end of the research keys.
        /// </summary>
        public static string ResearchAttackRallyCapacity
        {
            get { return Get("ResearchAttackRallyCapacity"); }
        }
        public static string ResearchAttackRallyCapacityBonus
        {
            get { return Get("ResearchAttackRallyCapacityBonus"); }
        }
        public static string ResearchAttackRallyCapacityDetails
        {
            get { return Get("ResearchAttackRallyCapacityDetails"); }
        }
        public static string ResearchBallista
        {
            get { return Get("ResearchBallista"); }
        }
        public static string ResearchBallistaDetails
        {
            get { return Get("ResearchBallistaDetails"); }
        }
        public static string ResearchCatapult
        {
            get { return Get("ResearchCatapult"); }
        }
        public static string ResearchCatapultDetails
        {
            get { return Get("ResearchCatapultDetails"); }
        }
        public static string ResearchCategoryRecommenedQuest
        {
            get { return Get("ResearchCategoryRecommenedQuest"); }
        }
        public static string ResearchCavalryAttack
        {
            get { return Get("ResearchCavalryAttack"); }
        }
        public static string ResearchCavalryAttackDetails
        {
            get { return Get("ResearchCavalryAttackDetails"); }
        }
        public static string ResearchCavalryDefense
        {
            get { return Get("ResearchCavalryDefense"); }
        }
        public static string ResearchCavalryDefenseDetails
        {
            get { return Get("ResearchCavalryDefenseDetails"); }
        }
        /// <summary>
        /// The "completed" entries come as a plain key, a notification description and a push
        /// Subtitle/TickerText pair. These are four separate lookups.
        /// </summary>
        public static string ResearchCompleted
        {
            get { return Get("ResearchCompleted"); }
        }
        public static string ResearchCompletedNotificationDescription
        {
            get { return Get("ResearchCompletedNotificationDescription"); }
        }
        public static string ResearchCompletedPushNotificationSubtitle
        {
            get { return Get("ResearchCompletedPushNotificationSubtitle"); }
        }
        public static string ResearchCompletedPushNotificationTickerText
        {
            get { return Get("ResearchCompletedPushNotificationTickerText"); }
        }
        public static string ResearchConstruction
        {
            get { return Get("ResearchConstruction"); }
        }
        public static string ResearchConstructionDetails
        {
            get { return Get("ResearchConstructionDetails"); }
        }
        public static string ResearchCrossbowmen
        {
            get { return Get("ResearchCrossbowmen"); }
        }
        public static string ResearchCrossbowmenDetails
        {
            get { return Get("ResearchCrossbowmenDetails"); }
        }
        /// <summary>
        /// The equipment skill preset and equipment slot sets both use name, Bonus and Details. The
        /// slot set also has a fourth Notification key.
        /// </summary>
        public static string ResearchEquipmentSkillPreset
        {
            get { return Get("ResearchEquipmentSkillPreset"); }
        }
        public static string ResearchEquipmentSkillPresetBonus
        {
            get { return Get("ResearchEquipmentSkillPresetBonus"); }
        }
        public static string ResearchEquipmentSkillPresetDetails
        {
            get { return Get("ResearchEquipmentSkillPresetDetails"); }
        }
        public static string ResearchEquipmentSlot
        {
            get { return Get("ResearchEquipmentSlot"); }
        }
        public static string ResearchEquipmentSlotBonus
        {
            get { return Get("ResearchEquipmentSlotBonus"); }
        }
        public static string ResearchEquipmentSlotDetails
        {
            get { return Get("ResearchEquipmentSlotDetails"); }
        }
        /// <summary>
        /// The Notification suffix appears only on the equipment slot and march slot research keys.
        /// Other research sets end at Details.
        /// </summary>
        public static string ResearchEquipmentSlotNotification
        {
            get { return Get("ResearchEquipmentSlotNotification"); }
        }
        public static string ResearchFoodProduction
        {
            get { return Get("ResearchFoodProduction"); }
        }
        public static string ResearchFoodProductionDetails
        {
            get { return Get("ResearchFoodProductionDetails"); }
        }
        public static string ResearchGathering
        {
            get { return Get("ResearchGathering"); }
        }
        public static string ResearchGatheringDetails
        {
            get { return Get("ResearchGatheringDetails"); }
        }
        public static string ResearchGatheringMarchSpeed
        {
            get { return Get("ResearchGatheringMarchSpeed"); }
        }
        public static string ResearchGatheringMarchSpeedBonus
        {
            get { return Get("ResearchGatheringMarchSpeedBonus"); }
        }
        public static string ResearchGatheringMarchSpeedDetails
        {
            get { return Get("ResearchGatheringMarchSpeedDetails"); }
        }
        public static string ResearchGoldGathering
        {
            get { return Get("ResearchGoldGathering"); }
        }
        public static string ResearchGoldGatheringDetails
        {
            get { return Get("ResearchGoldGatheringDetails"); }
        }
        public static string ResearchHeavyCavalry
        {
            get { return Get("ResearchHeavyCavalry"); }
        }
        public static string ResearchHeavyCavalryDetails
        {
            get { return Get("ResearchHeavyCavalryDetails"); }
        }
        public static string ResearchInfantryAttack
        {
            get { return Get("ResearchInfantryAttack"); }
        }
        public static string ResearchInfantryAttackDetails
        {
            get { return Get("ResearchInfantryAttackDetails"); }
        }
        public static string ResearchInfantryDefense
        {
            get { return Get("ResearchInfantryDefense"); }
        }
        public static string ResearchInfantryDefenseDetails
        {
            get { return Get("ResearchInfantryDefenseDetails"); }
        }
        /// <summary>
        /// ResearchInProgress and ResearchInProgressSpeedUpCurrentResearch share a prefix but are
        /// distinct keys. Get receives the whole literal, and no prefix matching happens here.
        /// </summary>
        public static string ResearchInProgress
        {
            get { return Get("ResearchInProgress"); }
        }
        public static string ResearchInProgressSpeedUpCurrentResearch
        {
            get { return Get("ResearchInProgressSpeedUpCurrentResearch"); }
        }
        public static string ResearchIronProduction
        {
            get { return Get("ResearchIronProduction"); }
        }
        public static string ResearchIronProductionDetails
        {
            get { return Get("ResearchIronProductionDetails"); }
        }
        public static string ResearchLongbowmen
        {
            get { return Get("ResearchLongbowmen"); }
        }
        public static string ResearchLongbowmenDetails
        {
            get { return Get("ResearchLongbowmenDetails"); }
        }
        /// <summary>
        /// The march preset, march slot and monster march speed research sets follow the name,
        /// Bonus and Details pattern. The plain ResearchMarchSpeed pair has no Bonus key.
        /// </summary>
        public static string ResearchMarchPreset
        {
            get { return Get("ResearchMarchPreset"); }
        }
        public static string ResearchMarchPresetBonus
        {
            get { return Get("ResearchMarchPresetBonus"); }
        }
        public static string ResearchMarchPresetDetails
        {
            get { return Get("ResearchMarchPresetDetails"); }
        }
        public static string ResearchMarchSlot
        {
            get { return Get("ResearchMarchSlot"); }
        }
        public static string ResearchMarchSlotBonus
        {
            get { return Get("ResearchMarchSlotBonus"); }
        }
        public static string ResearchMarchSlotDetails
        {
            get { return Get("ResearchMarchSlotDetails"); }
        }
        public static string ResearchMarchSlotNotification
        {
            get { return Get("ResearchMarchSlotNotification"); }
        }
        public static string ResearchMarchSpeed
        {
            get { return Get("ResearchMarchSpeed"); }
        }
        public static string ResearchMarchSpeedDetails
        {
            get { return Get("ResearchMarchSpeedDetails"); }
        }
        public static string ResearchMenu
        {
            get { return Get("ResearchMenu"); }
        }
        public static string ResearchMonsterMarchSpeed
        {
            get { return Get("ResearchMonsterMarchSpeed"); }
        }
        public static string ResearchMonsterMarchSpeedBonus
        {
            get { return Get("ResearchMonsterMarchSpeedBonus"); }
        }
        public static string ResearchMonsterMarchSpeedDetails
        {
            get { return Get("ResearchMonsterMarchSpeedDetails"); }
        }
        public static string ResearchMusketeers
        {
            get { return Get("ResearchMusketeers"); }
        }
        public static string ResearchMusketeersDetails
        {
            get { return Get("ResearchMusketeersDetails"); }
        }
        /// <summary>
        /// The digits are part of the key, so "ResearchPack20Description" and its Title partner are
        /// looked up as whole strings. No number is substituted at runtime.
        /// </summary>
        public static string ResearchPack20Description
        {
            get { return Get("ResearchPack20Description"); }
        }
        public static string ResearchPack20Title
        {
            get { return Get("ResearchPack20Title"); }
        }
        public static string ResearchPikemen
        {
            get { return Get("ResearchPikemen"); }
        }
        public static string ResearchPikemenDetails
        {
            get { return Get("ResearchPikemenDetails"); }
        }
        public static string ResearchQuests
        {
            get { return Get("ResearchQuests"); }
        }
        /// <summary>
        /// ResearchQueueIdle is a status key read on its own. It has no Details or Bonus partner.
        /// </summary>
        public static string ResearchQueueIdle
        {
            get { return Get("ResearchQueueIdle"); }
        }
        public static string ResearchRangedAttack
        {
            get { return Get("ResearchRangedAttack"); }
        }
        public static string ResearchRangedAttackDetails
        {
            get { return Get("ResearchRangedAttackDetails"); }
        }
        public static string ResearchRangedDefense
        {
            get { return Get("ResearchRangedDefense"); }
        }
        public static string ResearchRangedDefenseDetails
        {
            get { return Get("ResearchRangedDefenseDetails"); }
        }
        public static string ResearchRoyalGuard
        {
            get { return Get("ResearchRoyalGuard"); }
        }
        public static string ResearchRoyalGuardDetails
        {
            get { return Get("ResearchRoyalGuardDetails"); }
        }
        public static string ResearchScouting
        {
            get { return Get("ResearchScouting"); }
        }
        /// <summary>
        /// Scouting research has three keys: the name, a Description and a Details entry. This is
        /// the only research set here with a Description key beside its Details key.
        /// </summary>
        public static string ResearchScoutingDescription
        {
            get { return Get("ResearchScoutingDescription"); }
        }
        public static string ResearchScoutingDetails
        {
            get { return Get("ResearchScoutingDetails"); }
        }
        public static string ResearchSiegeAttack
        {
            get { return Get("ResearchSiegeAttack"); }
        }
        public static string ResearchSiegeAttackDetails
        {
            get { return Get("ResearchSiegeAttackDetails"); }
        }
        public static string ResearchSiegeDefense
        {
            get { return Get("ResearchSiegeDefense"); }
        }
        public static string ResearchSiegeDefenseDetails
        {
            get { return Get("ResearchSiegeDefenseDetails"); }
        }
        /// <summary>
        /// ResearchSpeedBonus is a separate key from the lowercase research speed booster keys that
        /// follow.
        /// </summary>
        public static string ResearchSpeedBonus
        {
            get { return Get("ResearchSpeedBonus"); }
        }
        /// <summary>
        /// Both the key and the property begin with a lowercase letter. The literal passed to Get
        /// keeps that case, so writing ResearchSpeedBoosterDescription with a capital R would pass
        /// a different string.
        /// </summary>
        public static string researchSpeedBoosterDescription
        {
            get { return Get("researchSpeedBoosterDescription"); }
        }
        /// <summary>
        /// Item keys of the speed booster come in Description and Title pairs, kept apart from the
        /// non-item Description and Title pair around them.
        /// </summary>
        public static string researchSpeedBoosterItemDescription
        {
            get { return Get("researchSpeedBoosterItemDescription"); }
        }
        public static string researchSpeedBoosterItemTitle
        {
            get { return Get("researchSpeedBoosterItemTitle"); }
        }
        public static string researchSpeedBoosterTitle
        {
            get { return Get("researchSpeedBoosterTitle"); }
        }
        public static string ResearchStoneProduction
        {
            get { return Get("ResearchStoneProduction"); }
        }
        public static string ResearchStoneProductionDetails
        {
            get { return Get("ResearchStoneProductionDetails"); }
        }
        public static string ResearchTemplars
        {
            get { return Get("ResearchTemplars"); }
        }
        public static string ResearchTemplarsDetails
        {
            get { return Get("ResearchTemplarsDetails"); }
        }
        public static string ResearchTrainingSpeed
        {
            get { return Get("ResearchTrainingSpeed"); }
        }
        public static string ResearchTrainingSpeedDetails
        {
            get { return Get("ResearchTrainingSpeedDetails"); }
        }
        public static string ResearchTrebuchet
        {
            get { return Get("ResearchTrebuchet"); }
        }
        public static string ResearchTrebuchetDetails
        {
            get { return Get("ResearchTrebuchetDetails"); }
        }
        /// <summary>
        /// Troop attack, defense and health each have a plain set (name, Bonus or none, Details)
        /// and a Debuff set (name, Bonus, Details). The Debuff keys add "Debuff" before the suffix,
        /// so there are six separate lookups per stat at most.
        /// </summary>
        public static string ResearchTroopAttack
        {
            get { return Get("ResearchTroopAttack"); }
        }
        public static string ResearchTroopAttackBonus
        {
            get { return Get("ResearchTroopAttackBonus"); }
        }
        /// <summary>
        /// The Debuff keys for attack, defense and health follow the same shape:
        /// ResearchTroopXDebuff, ResearchTroopXDebuffBonus and ResearchTroopXDebuffDetails, where X
        /// is Attack, Defense or Health.
        /// </summary>
        public static string ResearchTroopAttackDebuff
        {
            get { return Get("ResearchTroopAttackDebuff"); }
        }
        public static string ResearchTroopAttackDebuffBonus
        {
            get { return Get("ResearchTroopAttackDebuffBonus"); }
        }
        public static string ResearchTroopAttackDebuffDetails
        {
            get { return Get("ResearchTroopAttackDebuffDetails"); }
        }
        public static string ResearchTroopAttackDetails
        {
            get { return Get("ResearchTroopAttackDetails"); }
        }
        public static string ResearchTroopDefense
        {
            get { return Get("ResearchTroopDefense"); }
        }
        public static string ResearchTroopDefenseDebuff
        {
            get { return Get("ResearchTroopDefenseDebuff"); }
        }
        public static string ResearchTroopDefenseDebuffBonus
        {
            get { return Get("ResearchTroopDefenseDebuffBonus"); }
        }
        public static string ResearchTroopDefenseDebuffDetails
        {
            get { return Get("ResearchTroopDefenseDebuffDetails"); }
        }
        public static string ResearchTroopDefenseDetails
        {
            get { return Get("ResearchTroopDefenseDetails"); }
        }
        public static string ResearchTroopHealth
        {
            get { return Get("ResearchTroopHealth"); }
        }
        public static string ResearchTroopHealthDebuff
        {
            get { return Get("ResearchTroopHealthDebuff"); }
        }
        public static string ResearchTroopHealthDebuffBonus
        {
            get { return Get("ResearchTroopHealthDebuffBonus"); }
        }
        public static string ResearchTroopHealthDebuffDetails
        {
            get { return Get("ResearchTroopHealthDebuffDetails"); }
        }
        public static string ResearchTroopHealthDetails
        {
            get { return Get("ResearchTroopHealthDetails"); }
        }
        /// <summary>
        /// The troop load research has only a name and Details pair.
        /// </summary>
        public static string ResearchTroopLoad
        {
            get { return Get("ResearchTroopLoad"); }
        }
        public static string ResearchTroopLoadDetails
        {
            get { return Get("ResearchTroopLoadDetails"); }
        }
        public static string ResearchWarElephants
        {
            get { return Get("ResearchWarElephants"); }
        }
        public static string ResearchWarElephantsDetails
        {
            get { return Get("ResearchWarElephantsDetails"); }
        }
        public static string ResearchWonderRallyCapacity
        {
            get { return Get("ResearchWonderRallyCapacity"); }
        }
        public static string ResearchWonderRallyCapacityBonus
        {
            get { return Get("ResearchWonderRallyCapacityBonus"); }
        }
        public static string ResearchWonderRallyCapacityDetails
        {
            get { return Get("ResearchWonderRallyCapacityDetails"); }
        }
        public static string ResearchWoodProduction
        {
            get { return Get("ResearchWoodProduction"); }
        }
        public static string ResearchWoodProductionDetails
        {
            get { return Get("ResearchWoodProductionDetails"); }
        }
        /// <summary>
        /// Hero preset resets use a ConfirmationDescription, an Item and an ItemDescription key.
        /// The march preset set below mirrors this with three keys.
        /// </summary>
        public static string ResetHeroPresetConfirmationDescription
        {
            get { return Get("ResetHeroPresetConfirmationDescription"); }
        }
        public static string ResetHeroPresetItem
        {
            get { return Get("ResetHeroPresetItem"); }
        }
        public static string ResetHeroPresetItemDescription
        {
            get { return Get("ResetHeroPresetItemDescription"); }
        }
        /// <summary>
        /// The skill tree reset has more keys than the preset reset: a confirmation title and
        /// description, an item and its description, and a modal title with a result description.
        /// </summary>
        public static string ResetHeroSkillTreeConfirmationDescription
        {
            get { return Get("ResetHeroSkillTreeConfirmationDescription"); }
        }
        public static string ResetHeroSkillTreeConfirmationTitle
        {
            get { return Get("ResetHeroSkillTreeConfirmationTitle"); }
        }
        public static string ResetHeroSkillTreeItem
        {
            get { return Get("ResetHeroSkillTreeItem"); }
        }
        public static string ResetHeroSkillTreeItemDescription
        {
            get { return Get("ResetHeroSkillTreeItemDescription"); }
        }
        public static string ResetHeroSkillTreeModalDescriptionSuccesful
        {
            get { return Get("ResetHeroSkillTreeModalDescriptionSuccesful"); }
        }
        public static string ResetHeroSkillTreeModalTitle
        {
            get { return Get("ResetHeroSkillTreeModalTitle"); }
        }
        public static string ResetMarchPresetConfirmationDescription
        {
            get { return Get("ResetMarchPresetConfirmationDescription"); }
        }
        public static string ResetMarchPresetItem
        {
            get { return Get("ResetMarchPresetItem"); }
        }
        public static string ResetMarchPresetItemDescription
        {
            get { return Get("ResetMarchPresetItemDescription"); }
        }
        public static string ResetPassword
        {
            get { return Get("ResetPassword"); }
        }
        /// <summary>
        /// ResetPresetButton and SavePresetButton are single button keys, separate from the hero
        /// and march preset entries.
        /// </summary>
        public static string ResetPresetButton
        {
            get { return Get("ResetPresetButton"); }
        }
        public static string ResourceGatheringReportTitle
        {
            get { return Get("ResourceGatheringReportTitle"); }
        }
        public static string ResourceHelpCapacity
        {
            get { return Get("ResourceHelpCapacity"); }
        }
        /// <summary>
        /// The resource pack keys number 1 to 3, each with a Description and a Title. This code has
        /// no accessor that takes the pack number, so a caller choosing pack n must pick the
        /// matching property itself.
        /// </summary>
        public static string ResourcePack1Description
        {
            get { return Get("ResourcePack1Description"); }
        }
        public static string ResourcePack1Title
        {
            get { return Get("ResourcePack1Title"); }
        }
        public static string ResourcePack2Description
        {
            get { return Get("ResourcePack2Description"); }
        }
        public static string ResourcePack2Title
        {
            get { return Get("ResourcePack2Title"); }
        }
        public static string ResourcePack3Description
        {
            get { return Get("ResourcePack3Description"); }
        }
        public static string ResourcePack3Title
        {
            get { return Get("ResourcePack3Title"); }
        }
        public static string ResourceQuantity
        {
            get { return Get("ResourceQuantity"); }
        }
        public static string Resources
        {
            get { return Get("Resources"); }
        }
        /// <summary>
        /// Delivered and Received entries each come as a plain key and a Message key.
        /// </summary>
        public static string ResourcesDelivered
        {
            get { return Get("ResourcesDelivered"); }
        }
        public static string ResourcesDeliveredMessage
        {
            get { return Get("ResourcesDeliveredMessage"); }
        }
        public static string ResourcesLoad
        {
            get { return Get("ResourcesLoad"); }
        }
        public static string ResourcesPackItem
        {
            get { return Get("ResourcesPackItem"); }
        }
        public static string ResourcesPackItemDetails
        {
            get { return Get("ResourcesPackItemDetails"); }
        }
        public static string ResourcesReceived
        {
            get { return Get("ResourcesReceived"); }
        }
        public static string ResourcesReceivedMessage
        {
            get { return Get("ResourcesReceivedMessage"); }
        }
        public static string ResourceTileOwner
        {
            get { return Get("ResourceTileOwner"); }
        }
        public static string Returning
        {
            get { return Get("Returning"); }
        }
        public static string ReturningTo
        {
            get { return Get("ReturningTo"); }
        }
        /// <summary>
        /// The return packs use 20 and 5 inside their keys. As with the resource packs, each number
        /// has its own Description and Title properties.
        /// </summary>
        public static string ReturnPack20Description
        {
            get { return Get("ReturnPack20Description"); }
        }
        public static string ReturnPack20Title
        {
            get { return Get("ReturnPack20Title"); }
        }
        public static string ReturnPack5Description
        {
            get { return Get("ReturnPack5Description"); }
        }
        public static string ReturnPack5Title
        {
            get { return Get("ReturnPack5Title"); }
        }
        public static string Rewards
        {
            get { return Get("Rewards"); }
        }
        public static string RewardsText
        {
            get { return Get("RewardsText"); }
        }
        public static string RobinHood
        {
            get { return Get("RobinHood"); }
        }
        public static string Romanian
        {
            get { return Get("Romanian"); }
        }
        public static string RullingCity
        {
            get { return Get("RullingCity"); }
        }
        public static string Russian
        {
            get { return Get("Russian"); }
        }
        public static string SaveHeroPresetSuccess
        {
            get { return Get("SaveHeroPresetSuccess"); }
        }
        public static string SavePresetButton
        {
            get { return Get("SavePresetButton"); }
        }
        /// <summary>
        /// Scout, ScoutAt and ScoutingAt are three distinct keys read one at a time.
        /// </summary>
        public static string Scout
        {
            get { return Get("Scout"); }
        }
        public static string ScoutAt
        {
            get { return Get("ScoutAt"); }
        }
        public static string ScoutingAt
        {
            get { return Get("ScoutingAt"); }
        }
        public static string ScoutModalInfo
        {
            get { return Get("ScoutModalInfo"); }
        }
        public static string ScoutModalTip
        {
            get { return Get("ScoutModalTip"); }
        }
        /// <summary>
        /// The scout report has four section keys for buildings, rallied troops, reinforcing
        /// players and reinforcing troops. A full report view reads each one separately.
        /// </summary>
        public static string ScoutReportBuildings
        {
            get { return Get("ScoutReportBuildings"); }
        }
        public static string ScoutReportRalliedTroops
        {
            get { return Get("ScoutReportRalliedTroops"); }
        }
        public static string ScoutReportReinforcingPlayers
        {
            get { return Get("ScoutReportReinforcingPlayers"); }
        }
        public static string ScoutReportReinforcingTroops
        {
            get { return Get("ScoutReportReinforcingTroops"); }
        }
        public static string ScoutReturnedInformation
        {
            get { return Get("ScoutReturnedInformation"); }
        }
        public static string ScoutReturnedSubTitle
        {
            get { return Get("ScoutReturnedSubTitle"); }
        }
        public static string SearchForNameOrAcronymAlliance
        {
            get { return Get("SearchForNameOrAcronymAlliance"); }
        }
        public static string SearchJoinAlliancePage
        {
            get { return Get("SearchJoinAlliancePage"); }
        }
        public static string SearchOnMap
        {
            get { return Get("SearchOnMap"); }
        }
        public static string SecondDayPushNotificationSubtitle
        {
            get { return Get("SecondDayPushNotificationSubtitle"); }
        }
        public static string SecondDayPushNotificationTickerText
        {
            get { return Get("SecondDayPushNotificationTickerText"); }
        }
        public static string SecretGiftPushNotificationSubtitle
        {
            get { return Get("SecretGiftPushNotificationSubtitle"); }
        }
        public static string SecretGiftPushNotificationTickerText
        {
            get { return Get("SecretGiftPushNotificationTickerText"); }
        }
        public static string SecureAccount
        {
            get { return Get("SecureAccount"); }
        }
        public static string SecureAccountDescription
        {
            get { return Get("SecureAccountDescription"); }
        }
        public static string SeeEnemy
        {
            get { return Get("SeeEnemy"); }
        }
        public static string SeeOnMapButton
        {
            get { return Get("SeeOnMapButton"); }
        }
        public static string Select
        {
            get { return Get("Select"); }
        }
        /// <summary>
        /// The account-selection keys combine a provider or mobile label with Confirm, Info1 or
        /// Info2. The numbers are fixed parts of each key, not indexes.
        /// </summary>
        public static string SelectAccountConnectivityInfo2
        {
            get { return Get("SelectAccountConnectivityInfo2"); }
        }
        public static string SelectAccountFacebookConfirm
        {
            get { return Get("SelectAccountFacebookConfirm"); }
        }
        public static string SelectAccountFacebookInfo1
        {
            get { return Get("SelectAccountFacebookInfo1"); }
        }
        public static string SelectAccountGooglePlayConfirm
        {
            get { return Get("SelectAccountGooglePlayConfirm"); }
        }
        public static string SelectAccountGooglePlayInfo1
        {
            get { return Get("SelectAccountGooglePlayInfo1"); }
        }
        public static string SelectAccountMobileConfirm
        {
            get { return Get("SelectAccountMobileConfirm"); }
        }
        public static string SelectAccountMobileFacebookInfo2
        {
            get { return Get("SelectAccountMobileFacebookInfo2"); }
        }
        public static string SelectAccountMobileGooglePlayInfo2
        {
            get { return Get("SelectAccountMobileGooglePlayInfo2"); }
        }
        public static string SelectAccountMobileInfo1
        {
            get { return Get("SelectAccountMobileInfo1"); }
        }
        public static string SelectTroopsWindowTitle
        {
            get { return Get("SelectTroopsWindowTitle"); }
        }
        public static string SelectUserAvatar
        {
            get { return Get("SelectUserAvatar"); }
        }
        /// <summary>
        /// Semibold_Reference also maps an underscore in the property name to a hyphen in the key,
        /// so it reads "Semibold-Reference".
        /// </summary>
        public static string Semibold_Reference
        {
            get { return Get("Semibold-Reference"); }
        }
        public static string SendGift
        {
            get { return Get("SendGift"); }
        }
        public static string SendingResourceTo
        {
            get { return Get("SendingResourceTo"); }
        }
        public static string SendMessageButtonMessageEditor
        {
            get { return Get("SendMessageButtonMessageEditor"); }
        }
        public static string SendMessageChatWindow
        {
            get { return Get("SendMessageChatWindow"); }
        }
        public static string SendMessagePlayerProfileCastlePopUP
        {
            get { return Get("SendMessagePlayerProfileCastlePopUP"); }
        }
        /// <summary>
        /// The send-reinforcements-home entries are a button key plus a PopUp message and title
        /// pair, so a confirmation pop-up needs both PopUp properties.
        /// </summary>
        public static string SendReinforcements
        {
            get { return Get("SendReinforcements"); }
        }
        public static string SendReinforcementsHome
        {
            get { return Get("SendReinforcementsHome"); }
        }
        public static string SendReinforcementsHomePopUpMessage
        {
            get { return Get("SendReinforcementsHomePopUpMessage"); }
        }
        public static string SendReinforcementsHomePopUpTitle
        {
            get { return Get("SendReinforcementsHomePopUpTitle"); }
        }
        public static string SendReply
        {
            get { return Get("SendReply"); }
        }
        public static string SendResources
        {
            get { return Get("SendResources"); }
        }
        public static string SendResourcesTip
        {
            get { return Get("SendResourcesTip"); }
        }
        public static string SerboCroatian
        {
            get { return Get("SerboCroatian"); }
        }
        public static string Share
        {
            get { return Get("Share"); }
        }
        public static string ShareCodeSocial
        {
            get { return Get("ShareCodeSocial"); }
        }
        public static string SherwoodForest
        {
            get { return Get("SherwoodForest"); }
        }
        public static string ShieldActivatedNotificationText
        {
            get { return Get("ShieldActivatedNotificationText"); }
        }
        public static string ShieldActivatedNotificationTitle
        {
            get { return Get("ShieldActivatedNotificationTitle"); }
        }
        public static string ShieldDeactivatedReportDescription
        {
            get { return Get("ShieldDeactivatedReportDescription"); }
        }
        /// <summary>
        /// This is a second description key beside ShieldDeactivatedReportDescription. A caller
        /// chooses between the two by property; this code does not choose.
        /// </summary>
        public static string ShieldDeactivatedReportDescriptionNoShieldType
        {
            get { return Get("ShieldDeactivatedReportDescriptionNoShieldType"); }
        }
        /// <summary>
        /// There are nine reason keys: Attack, JoinRally, King, Rally, Reinforcements, Replaced,
        /// Scout, Timer and WarZone. A caller with a reason value must map it to the matching
        /// property, because no lookup by reason exists here.
        /// </summary>
        public static string ShieldDeactivatedReportReasonAttack
        {
            get { return Get("ShieldDeactivatedReportReasonAttack"); }
        }
        public static string ShieldDeactivatedReportReasonJoinRally
        {
            get { return Get("ShieldDeactivatedReportReasonJoinRally"); }
        }
        public static string ShieldDeactivatedReportReasonKing
        {
            get { return Get("ShieldDeactivatedReportReasonKing"); }
        }
        public static string ShieldDeactivatedReportReasonRally
        {
            get { return Get("ShieldDeactivatedReportReasonRally"); }
        }
        public static string ShieldDeactivatedReportReasonReinforcements
        {
            get { return Get("ShieldDeactivatedReportReasonReinforcements"); }
        }
        public static string ShieldDeactivatedReportReasonReplaced
        {
            get { return Get("ShieldDeactivatedReportReasonReplaced"); }
        }
        public static string ShieldDeactivatedReportReasonScout
        {
            get { return Get("ShieldDeactivatedReportReasonScout"); }
        }
        public static string ShieldDeactivatedReportReasonTimer
        {
            get { return Get("ShieldDeactivatedReportReasonTimer"); }
        }
        public static string ShieldDeactivatedReportReasonWarZone
        {
            get { return Get("ShieldDeactivatedReportReasonWarZone"); }
        }
        /// <summary>
        /// The report title key goes with the description and reason keys above it. It is still a
        /// separate Get call.
        /// </summary>
        public static string ShieldDeactivatedReportTitle
        {
            get { return Get("ShieldDeactivatedReportTitle"); }
        }
        /// <summary>
        /// ShowMore and ShowMoreButton are separate keys, even though one name only adds a suffix
        /// to the other.
        /// </summary>
        public static string ShowMore
        {
            get { return Get("ShowMore"); }
        }
        public static string ShowMoreButton
        {
            get { return Get("ShowMoreButton"); }
        }
        public static string SiegeTroops
        {
            get { return Get("SiegeTroops"); }
        }
        /// <summary>
        /// The siege tier keys run from Tier1 to Tier4 as four separate properties. Code that picks
        /// a tier by number has to switch between them itself, because no indexed accessor is
        /// provided.
        /// </summary>
        public static string SiegeTroopsTier1
        {
            get { return Get("SiegeTroopsTier1"); }
        }
        public static string SiegeTroopsTier2
        {
            get { return Get("SiegeTroopsTier2"); }
        }
        public static string SiegeTroopsTier3
        {
            get { return Get("SiegeTroopsTier3"); }
        }
        public static string SiegeTroopsTier4
        {
            get { return Get("SiegeTroopsTier4"); }
        }
        public static string SignInAccount
        {
            get { return Get("SignInAccount"); }
        }
        /// <summary>
        /// SilverCapacity, SilverPack and SilverProduction begin with a capital S, unlike the
        /// lowercase silver booster keys that follow. Both name and literal keep their case.
        /// </summary>
        public static string SilverCapacity
        {
            get { return Get("SilverCapacity"); }
        }
        public static string SilverPack
        {
            get { return Get("SilverPack"); }
        }
        public static string SilverProduction
        {
            get { return Get("SilverProduction"); }
        }
        /// <summary>
        /// The lowercase key and property match the research booster keys above:
        /// "silverProductionBooster" plus a Description or an ItemDescription/ItemTitle pair.
        /// </summary>
        public static string silverProductionBoosterDescription
        {
            get { return Get("silverProductionBoosterDescription"); }
        }
        public static string silverProductionBoosterItemDescription
        {
            get { return Get("silverProductionBoosterItemDescription"); }
        }
        /// <summary>
        /// ItemTitle completes the silver booster item pair with ItemDescription. Reading both
        /// makes two Get calls, and neither result is stored here.
        /// </summary>
        public static string silverProductionBoosterItemTitle
        {
            get { return Get("silverProductionBoosterItemTitle"); }
        }
    }
}
