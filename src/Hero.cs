/*
 * Holds a hero's level, experience, free skill points, status and per-skill levels, read from JSON
 * in which skill levels sit under skill-id keys as strings. Points spent on the live tree change
 * SkillCurrentLevels and AvailableSkillPoints. Preset points instead go to the shared
 * Game.Instance.HeroPresets lists for a slot and lower that slot's remaining count.
 * GetSkillCurrentLevel reads from one source or the other depending on isPreset.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJson;


public class Hero
{
    public Dictionary<int, int> AvailablePresetsSkillPoints = new Dictionary<int, int>();
    public enum HeroStatus
    {
        Resting = 0,
        InMarch = 1,
        Captured = 2,
    }

    /// <summary>
    /// Empty hero with zero level, XP and points; SkillCurrentLevels stays null until set, and
    /// Status defaults to Resting.
    /// </summary>
    public Hero()
    {
        CurrentLevelXP = 0;
        Level = 0;
        AvailableSkillPoints = 0;
    }

    /// <summary>
    /// Each field is read only when its key exists, so missing keys keep defaults; skill levels
    /// come from the "skills" child, or null if it is not a node.
    /// </summary>
    public Hero(JSONNode json)
    {
        object value;
        if (json.TryGetValue("level", out value))
        {
            Level = ConvertJson.ToInt32(value);
        }

        if (json.TryGetValue("xp", out value))
        {
            CurrentLevelXP = ConvertJson.To_UInt64(value);
        }

        if (json.TryGetValue("sp", out value))
        {
            AvailableSkillPoints = ConvertJson.ToInt32(value);
        }

        if (json.TryGetValue("skills", out value))
        {
            SkillCurrentLevels = value as JSONNode;
        }

        if (json.TryGetValue("status", out value))
        {
            // Any status other than resting or captured, unknown strings included, becomes
            // InMarch; a missing key leaves Resting.
            switch (ConvertJson.ToString(value))
            {
                case "resting":
                    Status = HeroStatus.Resting;
                    break;
                case "captured":
                    Status = HeroStatus.Captured;
                    break;
                default:
                    Status = HeroStatus.InMarch;
                    break;
            }
        }
    }

    /// <summary>
    /// Parses like the single-argument constructor, but takes skill levels from a separate node
    /// instead of a "skills" key.
    /// </summary>
    public Hero(JSONNode json, JSONNode currentLevelsForSkills)
    {
        
        SkillCurrentLevels = currentLevelsForSkills;

        object value;
        if (json.TryGetValue("level", out value))
        {
            Level = ConvertJson.ToInt32(value);
        }

        if (json.TryGetValue("xp", out value))
        {
            CurrentLevelXP = ConvertJson.To_UInt64(value);
        }

        if (json.TryGetValue("sp", out value))
        {
            AvailableSkillPoints = ConvertJson.ToInt32(value);
        }

        if (json.TryGetValue("status", out value))
        {
            switch(ConvertJson.ToString(value))
            {
                case "resting":
                    Status = HeroStatus.Resting;
                    break;
                case "captured":
                    Status = HeroStatus.Captured;
                    break;
                default:
                    Status = HeroStatus.InMarch;
                    break;
            }
        }
    }

    public int Level { get; private set; }

    public ulong CurrentLevelXP { get; private set; }

    public int AvailableSkillPoints { get; private set; }

    public JSONNode SkillCurrentLevels { get; private set; }

    public HeroStatus Status { get; private set; }
    
    public void UpdateSkillPoints(int key, int val)
    {
        SkillCurrentLevels[key.ToString()] = val.ToString();
    }

    /// <summary>
    /// Adds every stored skill level to the unspent points; e.g. levels 2 and 3 with 1 free point
    /// give 6.
    /// </summary>
    public int GetAllSkillPoints()
    {
        IEnumerator<KeyValuePair<string, JSONNode>> enu = SkillCurrentLevels.NodesWithKeys.GetEnumerator();
        int totalPoints = 0;

        while (enu.MoveNext())
        {
            totalPoints += ConvertJson.ToInt32(enu.Current.Value);
        }

        totalPoints += AvailableSkillPoints;

        return totalPoints;
    }

    public void AddPointToSkill(int skillId, int presetSlot = 0, bool isPreset = false)
    {
        if (isPreset == true)
        {
            AddPresetPoint(skillId, presetSlot);
        }
        else
        {
            AddPoint(skillId);
        }
    }

    /// <summary>
    /// E.g. a stored level "2" becomes "3" and AvailableSkillPoints drops by one; an absent skill
    /// is written as "1".
    /// </summary>
    private void AddPoint(int skillId)
    {
        int val = 1;
        object value;

        if (SkillCurrentLevels.TryGetValue((skillId).ToString(), out value))
        {
            val += ConvertJson.ToInt32(value);
        }

        SkillCurrentLevels[(skillId).ToString()] = val.ToString();

        AvailableSkillPoints--;
    }

    /// <summary>
    /// Preset entries are pairs of skill id and points, so a failed Find returns a default pair
    /// with Key 0, and skill id 0 counts as absent. An existing entry is removed and re-added with
    /// the new value because pairs are immutable.
    /// </summary>
    private void AddPresetPoint(int skillId, int presetSlot)
    {
        int val = 1;
        var preset = Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets[presetSlot].Find(x => x.Key == skillId);
        
        if (preset.Key == 0)
        {
            Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets[presetSlot].Add(new KeyValuePair<int, int>(skillId, val));
        }
        else
        {
            val += preset.Value;
            Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets[presetSlot].Remove(preset);
            Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets[presetSlot].Add(new KeyValuePair<int, int>(skillId, val));
        }

        // Each call spends one of the slot's remaining preset points.
        Game.Instance.HeroPresets.SkillsPresetDefinition.RemainingSkillPoints[presetSlot]--;
    }

    /// <summary>
    /// Lowers the stored level by one; an absent skill reads as 1 and is written back as "0".
    /// </summary>
    public void RemovePointFromSkill(int skillId)
    {
        int val = 1;
        object value;

        if (SkillCurrentLevels.TryGetValue((skillId).ToString(), out value))
        {
            val = ConvertJson.ToInt32(value);
        }

        val--;

        SkillCurrentLevels[(skillId).ToString()] = val.ToString();
    }

    /// <summary>
    /// With isPreset, looks first at the locally edited list for the slot, then at the server's
    /// available presets, and returns 0 when the skill is in neither; without it, reads the live
    /// skill tree.
    /// </summary>
    public int GetSkillCurrentLevel(int skillId, bool isPreset = false, int presetSlot = 0)
    {
        if (isPreset == true)
        {
            //this checks if the hero has any skills already allocated to the presets
            bool alreadyHadSkill = Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.ContainsKey(presetSlot);
            bool hadAvailableSkills = Game.Instance.HeroPresets.AvailableSkillsPresets.Exists(x => x.SlotId == presetSlot);
            if (alreadyHadSkill)
            {
                var preset = Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets[presetSlot];
                var availablePreset = preset.Find(x => x.Key == skillId);
                // Key 0 marks a failed Find on the pair list, so this check also rejects skill id
                // 0.
                if (availablePreset.Key != 0 && availablePreset.Key == skillId)
                {
                    return availablePreset.Value;
                }
            }
            else if (hadAvailableSkills)
            {
                var preset = Game.Instance.HeroPresets.AvailableSkillsPresets.Find(x => x.SlotId == presetSlot);
                
                var availablePreset = preset.AvailablePresetsSkills.Find(x => x.Key == skillId);
                if (availablePreset.Key != 0 && availablePreset.Key == skillId)
                {
                    return availablePreset.Value;
                }
            }
            else
            {
                // A slot with no data at all gets an empty local list, so later calls take the
                // first branch; this call still ends at return 0.
                Game.Instance.HeroPresets.SkillsPresetDefinition.LocalSkillsPresets.Add(presetSlot, new List<KeyValuePair<int, int>>());
                GetSkillCurrentLevel( skillId,  isPreset,  presetSlot);
            }
        }
        else
        {
            object value;

            if (SkillCurrentLevels.TryGetValue(skillId.ToString(), out value))
            {
                return ConvertJson.ToInt32(value);
            }
        }

        
        return 0;
    }

    public void SetAvailableSkillPoints(int nr)
    {
        AvailableSkillPoints = nr;
    }

    /// <summary>
    /// Clears every skill level by swapping in an empty JSONClass; AvailableSkillPoints is left
    /// unchanged.
    /// </summary>
    public void ResetHeroSkillTree()
    {
        SkillCurrentLevels = new JSONClass();
    }


}
