/*
 * Holds one equipment item's static data, read from a JSON node: its id, name, type, group and
 * maximum level, plus the upgrade time, silver cost, required quantity and bonuses for each level.
 * Init fills the object and returns it, so it chains after the constructor. GetRequiredQuantity
 * turns a current level into the item count needed for the next upgrade.
 */
using System.Collections.Generic;
using System.Linq;

public class EquipmentItemDefinition
{
	public EquipmentItemDefinition()
    {
    }

    public int EquipmentId
    {
        get;
        private set;
    }

    public string Name
    {
        get;
        private set;
    }

    public string ItemType
    {
        get;
        private set;
    }

    public string ItemGroup
    {
        get;
        private set;
    }

    public EquipmentLevel[] Levels
    {
        get;
        private set;
    }

    public int MaxLevel
    {
        get;
        private set;
    }

    public EquipmentItemDefinition Init(SimpleJson.JSONNode equipmentItem)
    {
        EquipmentId = ConvertJson.ToInt32(equipmentItem.GetValue("id"));
        Name = ConvertJson.ToString(equipmentItem.GetValue("name"));
        // The JSON "type" is a server key that is mapped to the client item key through
        // HeroEquipmentState.EquipmentConfigurationSettings. First throws if no entry matches, and
        // where two entries share a server key the first one's key is used.
        ItemType = HeroEquipmentState.EquipmentConfigurationSettings.First(x => x.server_key == ConvertJson.ToString(equipmentItem.GetValue("type"))).Item_key;
        ItemGroup = ConvertJson.ToString(equipmentItem.GetValue("group"));
        MaxLevel = ConvertJson.ToInt32(equipmentItem.GetValue("maxLevel"));

        object levels;
        var levelsResult = new List<EquipmentLevel>();
        equipmentItem.TryGetValue("levels", out levels);
        // Levels are looked up under the string keys "1" to MaxLevel and a missing key is skipped,
        // so Levels holds one entry per level present. When none are missing, level k sits at
        // index k-1.
        for (int k = 1; k <= MaxLevel; k++)
        {
            object level;
            (levels as SimpleJson.JSONNode).TryGetValue(k.ToString(), out level);
            if (level != null)
            {
                SimpleJson.JSONNode levelNode = level as SimpleJson.JSONNode;
                var theLevel = new EquipmentLevel();
                theLevel.UpgradeTime = ConvertJson.ToInt32(levelNode.GetValue("time"));
                theLevel.SilverCost = ConvertJson.ToInt32(levelNode.GetValue("silver"));
                theLevel.QuanityRequired = ConvertJson.ToInt32(levelNode.GetValue("requirements"));

                object bonuses;
                levelNode.TryGetValue("bonuses", out bonuses);
                theLevel.BonusesList = new List<KeyValuePair<int, float>>();
                // Each bonus key is parsed as an int bonus type and each value as a float, in the
                // node's enumeration order.
                foreach (var bonus in (bonuses as SimpleJson.JSONNode).NodesWithKeys)
                {
                    theLevel.BonusesList.Add(new KeyValuePair<int, float>(ConvertJson.ToInt32(bonus.Key), ConvertJson.ToFloat(bonus.Value)));
                }

                levelsResult.Add(theLevel);
            }
        }

        Levels = levelsResult.ToArray();

        return this;
    }

    public int GetRequiredQuantity(int currentLevel)
    {
        // Because the index is level minus one, Levels[currentLevel] is the level after the
        // current one. At level 2 of 5 this returns level 3's requirement. At or above MaxLevel it
        // returns 0, which IsUpgradeAvailable and the listing screen treat as no upgrade.
        return MaxLevel > currentLevel ? Levels[currentLevel].QuanityRequired : 0;
    }
}
