/*
 * Keeps the current hero and the level and skill tables, and answers lookups on them with fixed
 * fallbacks when a key is missing. SetHero swaps in a new hero, shows the level-up modal when the
 * level rose and points are free, and then raises the static heroUpdate event. Both detail setters
 * must run before the lookups, which read their nodes directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;

public class HeroHandler
{
	public static event Action heroUpdate;
	
    private JSONNode m_HeroLevelsDetails;
	private JSONNode m_HeroSkillsDetails;

    public Hero Hero { get; private set; }
	
    public int HeroMaxLevel { get; private set; }

	public HeroStamina Stamina;
	
    public HeroHandler()
    {
        this.Hero = new Hero();
	}
	
	public void SetHero(Hero hero)
	{
        // The modal appears only when a previous hero of level above 0 is replaced by a
        // higher-level one that holds free skill points; rewards come from the new level.
        if (this.Hero != null && this.Hero.Level != 0 && this.Hero.Level < hero.Level && hero.AvailableSkillPoints > 0)
		{
			var heroLevelUpRewards = GetLevelUpRewards(hero.Level);
			// The reward vector is unpacked as power from y and skill points from x, matching
			// GetLevelUpRewards.
			GameManager.Instance.uiModals.heroLevelUpModal.Set(hero.Level, (int)heroLevelUpRewards.y, (int)heroLevelUpRewards.x, hero.AvailableSkillPoints);
			UIModal.Instance.Show(GameManager.Instance.uiModals.heroLevelUpModal.gameObject, 1f);
        }
        this.Hero = hero;
		
		if (heroUpdate != null)
		{
			heroUpdate();
		}
	}
	
    public void SetHeroLevelsDetails(JSONNode heroLevelsDetails)
    {
        this.m_HeroLevelsDetails = heroLevelsDetails;

        // Max level is the largest numeric key, not the key count; e.g. keys "1", "2", "10" give
        // 10. The node must be a JSONClass whose keys parse as ints.
        HeroMaxLevel = 0;

		var levelsDetailsList = (m_HeroLevelsDetails as JSONClass).NodesWithKeys.ToList();
		foreach (KeyValuePair<string, JSONNode> details in levelsDetailsList)
		{
			var currentLevel = Convert.ToInt32(details.Key);
			if (currentLevel > this.HeroMaxLevel)
				this.HeroMaxLevel = currentLevel;
		}
    }

	public void SetHeroSkillsDetails(JSONNode heroSkillsDetails)
	{
        this.m_HeroSkillsDetails = heroSkillsDetails;
	}

	/// <summary>
	/// Returns the level's requiredXp, or 10000 when the level or the field is absent.
	/// </summary>
	public ulong GetLevelExperienceCap(int level)
	{
        object value;
        if (m_HeroLevelsDetails.TryGetValue(level.ToString(), out value) && (value as JSONNode).TryGetValue("requiredXp", out value))
		{
            return ConvertJson.To_UInt64(value);
		}
		return 10000;
	}

	/// <summary>
	/// x - skill points reward
	/// y - power reward
	/// </summary>
	public Vector2 GetLevelUpRewards(int level)
	{
		Vector2 levelUpRewards = new Vector2();
        object value;
        object rewards;

        // A missing level, rewards, sp or power leaves the matching component at 0.
        if (this.m_HeroLevelsDetails.TryGetValue(level.ToString(), out value) && (value as JSONNode).TryGetValue("rewards", out rewards))
		{

            if ((rewards as JSONNode).TryGetValue("sp", out value))
			{
				levelUpRewards.x = ConvertJson.ToInt32(value);
			}

            if ((rewards as JSONNode).TryGetValue("power", out value))
			{
				levelUpRewards.y = ConvertJson.ToInt32(value);
			}
		}
		
		return levelUpRewards;
	}

	/// <summary>
	/// Defaults to max level 1 when the skill or its maxLevel is not in the table.
	/// </summary>
	public int GetSkillMaxLevel(int skillId)
	{
        object value;
        if (this.m_HeroSkillsDetails.TryGetValue(skillId.ToString(), out value) && (value as JSONNode).TryGetValue("maxLevel", out value))
		{
            return ConvertJson.ToInt32(value);
		}
		return 1;
	}
	
	/// <summary>
	/// Each entry of the skill's unlockedBy object becomes a vector of key and value as ints; e.g.
	/// {"12":"3"} gives (12, 3). A missing or non-object entry gives an empty list.
	/// </summary>
	public List<Vector2> GetSkillUnlockedBy(int skillId)
	{
        object value;
        List<Vector2> skillsUnlockedBy = new List<Vector2>();

        if (this.m_HeroSkillsDetails.TryGetValue(skillId.ToString(), out value) && (value as JSONNode).TryGetValue("unlockedBy", out value))
		{
			JSONClass skillUnlockedByClass = value as JSONClass;
            if (skillUnlockedByClass == null)
                return skillsUnlockedBy;
            
			var nodes = skillUnlockedByClass.NodesWithKeys.GetEnumerator();
            string currentUnlockingSkills = string.Empty;
            while (nodes.MoveNext())
            {
                skillsUnlockedBy.Add(new Vector2(ConvertJson.ToInt32(nodes.Current.Key), ConvertJson.ToInt32(nodes.Current.Value.Value)));
                
                currentUnlockingSkills += " " + skillsUnlockedBy[skillsUnlockedBy.Count - 1].x + "/" + skillsUnlockedBy[skillsUnlockedBy.Count - 1].y;
            }
           
        }
        return skillsUnlockedBy;
    }

	/// <summary>
	/// Follows skill, then levels, then level, and returns that value as a float, or 0 when any
	/// step is missing.
	/// </summary>
	public float GetSkillReward(int skillId, int level)
	{
        object value;
        if (this.m_HeroSkillsDetails.TryGetValue(skillId.ToString(), out value) && (value as JSONNode).TryGetValue("levels", out value) && (value as JSONNode).TryGetValue(level.ToString(), out value))
		{
            return ConvertJson.ToFloat(value);
		}
		return 0;
	}
}
