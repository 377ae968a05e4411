/*
 * Plain data for one upgrade level: time, silver, item count needed, and bonus type/value pairs.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipmentLevel
{
    public int UpgradeTime;
    public int SilverCost;
    public int QuanityRequired;
    public List<KeyValuePair<int, float>> BonusesList;
}
