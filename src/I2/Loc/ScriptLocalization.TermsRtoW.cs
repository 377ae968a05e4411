/*
 * Adds to the static partial ScriptLocalization class one read-only string property per
 * localization term, from RallyCapacity to WoodResource, so callers use property names instead of
 * raw key strings. Each getter passes its own name to Get as the term key. The key is therefore
 * spelled exactly like the property, odd spellings included. Renaming one without the other
 * changes which text is looked up.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// These are expression-bodied getters, so nothing is cached here. Get runs on every read,
        /// and a caller that stores the string keeps whatever Get returned at that moment.
        /// </summary>
        public static string RallyCapacity => Get("RallyCapacity");
        public static string RangedTroops => Get("RangedTroops");
        public static string SpeedUp => Get("SpeedUp");
        public static string Stamina => Get("Stamina");
        public static string StaminaCost => Get("StaminaCost");
        public static string StartAttackMonster => Get("StartAttackMonster");
        public static string StartMarchAttack => Get("StartMarchAttack");
        public static string StartMarchGather => Get("StartMarchGather");
        public static string StoneCapacity => Get("StoneCapacity");
        public static string StoneResource => Get("StoneResource");
        /// <summary>
        /// Properties follow ordinal, case-sensitive order of the term, which puts Stonehenge after
        /// StoneResource and TrainingInProgress after TrainInProgressSpeedUpCurrentTrain.
        /// </summary>
        public static string Stonehenge => Get("Stonehenge");
        public static string SubscriptionPackInfo => Get("SubscriptionPackInfo");
        public static string SuccesfulConnectedFacebook => Get("SuccesfulConnectedFacebook");
        public static string TotalMarches => Get("TotalMarches");
        public static string TradeTax => Get("TradeTax");
        public static string TrainCapacity => Get("TrainCapacity");
        public static string TrainInProgressSpeedUpCurrentTrain => Get("TrainInProgressSpeedUpCurrentTrain");
        public static string TrainingInProgress => Get("TrainingInProgress");
        public static string TroopsNeedResearch => Get("TroopsNeedResearch");
        public static string TroopsStrongPoints => Get("TroopsStrongPoints");
        public static string TroopsType => Get("TroopsType");
        public static string TroopsWeakPoints => Get("TroopsWeakPoints");
        public static string UnblockUserPopUpMessage => Get("UnblockUserPopUpMessage");
        public static string UnblockUserPopUpTitle => Get("UnblockUserPopUpTitle");
        public static string Upkeep => Get("Upkeep");
        public static string VaultMoreInfoRightColumnHeader => Get("VaultMoreInfoRightColumnHeader");
        public static string VaultTableRightColumnContent => Get("VaultTableRightColumnContent");
        public static string Wait => Get("Wait");
        public static string Warning => Get("Warning");
        public static string WatchTowerAbilities => Get("WatchTowerAbilities");
        public static string WatchTowerMoreInforRightColumnHeader => Get("WatchTowerMoreInforRightColumnHeader");
        public static string WonderNotOccupied => Get("WonderNotOccupied");
        public static string WoodCapacity => Get("WoodCapacity");
        public static string WoodResource => Get("WoodResource");
    }
}
