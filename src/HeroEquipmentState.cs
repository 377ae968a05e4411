/*
 * Keeps the hero's owned equipment list, plus static tables that map group numbers to names and
 * server item types to client keys, sprite depth, slot and per-group sprite placement. Equip and
 * remove change local state only. StoreInitialState snapshots what is equipped for a type before
 * editing, and CommitModifiedState compares against that snapshot to send at most one equip or
 * unequip call to GameManager. CurrentEquipmentItems is null until ReloadEquipment sets it, so
 * that call must come before the members that read it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class HeroEquipmentState
{
    /// <summary>
    /// Maps group number to group name. UIHeroEquipmentListing looks the number up by name to build
    /// localization keys.
    /// </summary>
    public static Dictionary<int, string> EquipmentGroups = new Dictionary<int, string>
    {
        {1, "set1" },
        {2, "set2" },
        {3, "set3" },
        {4, "set4" },
        {5, "set5" },
        {6, "set6" }
    };

    /// <summary>
    /// One entry per equipment slot. The last two share both keys and differ only in slot id, 1
    /// versus 2, so lookups by key with First return the slot-1 entry.
    /// </summary>
    public static EquipmentItemSprite[] EquipmentConfigurationSettings = new EquipmentItemSprite[]{
        new EquipmentItemSprite("helmet", "Helmet", 9, new [] { new EquipmentItemSprite.SpriteElement(-13, 249, -4, 251, -10, 238, -9, 259).SetScale(1.03f, 3) }),
        new EquipmentItemSprite("bodyarmor", "BodyArmor", 9, new [] { new EquipmentItemSprite.SpriteElement(10, 122, 9, 102, 0, 51, 10, 71).SetScale(1.03f, 3) }),
        new EquipmentItemSprite("boots", "Boots", 9, new [] { new EquipmentItemSprite.SpriteElement(15, -138, 12, -147, 27, -177, 30, -205, 1).SetScale(1.03f, 3), new EquipmentItemSprite.SpriteElement(-48, -102, -52, -121, -57, -139, -49, -160, 2).SetScale(1.03f, 3) }),
        new EquipmentItemSprite("gauntlets", "Gauntlet", 9, new [] { new EquipmentItemSprite.SpriteElement(73, 43, 70, 48, 72, 39, 79, 45, 1).SetScale(1.03f, 3), new EquipmentItemSprite.SpriteElement(-79, 50, -80, 50, -80, 51, -80, 48, 2).SetScale(1.03f, 3) }),
        new EquipmentItemSprite("weapon", "Weapon", 9, new [] { new EquipmentItemSprite.SpriteElement(6, -38, 10, -40, 6, -47, 13, -38).SetScale(1.03f, 3) }),
        new EquipmentItemSprite("accessory", "Accessory",9, new EquipmentItemSprite.SpriteElement[0]),
        new EquipmentItemSprite("accessory", "Accessory",9, new EquipmentItemSprite.SpriteElement[0], 2)
    };

    public struct EquipmentItemSprite
    {
        public string Item_key;
        public string server_key;
        public int Depth;
        public int SlotId;
        public SpriteElement[] Elements;

        /// <summary>
        /// slotId defaults to 1; only the second accessory entry passes 2.
        /// </summary>
        public EquipmentItemSprite(string itemKey, string serverKey, int depth, SpriteElement[] elements, int slotId = 1)
        {
            Item_key = itemKey;
            server_key = serverKey;
            Depth = depth;
            Elements = elements;
            SlotId = slotId;
        }

        public struct SpriteElement
        {
            public int Index;
            public Vector2[] PositionsEquipmentGroup;
            public float[] Scales;
            private const float equipmentSpritesScale = 0.9f;

            /// <summary>
            /// Takes four positions for indices 0 to 3, and indices 4 and 5 reuse the first and
            /// second pairs. All six scales start at 0.9.
            /// </summary>
            public SpriteElement(int x1, int y1, int x2, int y2, int x3, int y3, int x4, int y4, int index = 0)
            {
                Scales = new float[6];
                Index = index;
                PositionsEquipmentGroup = new Vector2[6];
                PositionsEquipmentGroup[0] = new Vector2(x1, y1);
                PositionsEquipmentGroup[1] = new Vector2(x2, y2);
                PositionsEquipmentGroup[2] = new Vector2(x3, y3);
                PositionsEquipmentGroup[3] = new Vector2(x4, y4);
                PositionsEquipmentGroup[4] = new Vector2(x1, y1);
                PositionsEquipmentGroup[5] = new Vector2(x2, y2);
                Scales[0] = equipmentSpritesScale;
                Scales[1] = equipmentSpritesScale;
                Scales[2] = equipmentSpritesScale;
                Scales[3] = equipmentSpritesScale;
                Scales[4] = equipmentSpritesScale;
                Scales[5] = equipmentSpritesScale;
            }

            public SpriteElement SetScale(float scale, int index)
            {
                // Scales is an array shared by copies of the struct, so the change is visible
                // through them. Returning this lets the call chain after the constructor, as in
                // the table above, where index 3 becomes 1.03.
                Scales[index] = scale;
                return this;
            }
        }
    }

    public List<EquipmentItemState> CurrentEquipmentItems
    {
        get;
        private set;
    }

    public EquipmentItemState ItemJustEquiped
    {
        get;
        set;
    } 
    
    private EquipmentItemState ItemAlreadyEquiped
    {
        get;
        set;
    }

    private bool equipedItemWasUnequipped;

    public void UpdateEquipmentState(EquipmentItemDefinition eqDefinition, int amount, int slotId = 1)
    {
        // An item not yet owned gets a new state at level 1, unequipped, in the given slot.
        // Otherwise amount is added to the count already held, and slotId is ignored.
        var equipment = CurrentEquipmentItems.FirstOrDefault(x => x.EquipmentId == eqDefinition.EquipmentId);
        if (equipment == null)
        {
            equipment = new EquipmentItemState().Init(eqDefinition.EquipmentId, 1, amount, false, slotId);
            CurrentEquipmentItems.Add(equipment);
        }
        else
        {
            equipment.UpdateOwnedItems(equipment.ItemsOwned + amount);
        }
    }

    public void ReloadEquipment(List<EquipmentItemState> items)
    {
        CurrentEquipmentItems = items;
    }

    public int[] AvailableEquipmentIds(string itemType)
    {
        return Game.Instance.AvailableEquipmentItems.Where(x => x.ItemType == itemType).Select(x => x.EquipmentId).ToArray();
    }

    public void EquipItem(EquipmentItemState itemState, int slotId = 1)
    {
        itemState.SlotId = slotId;

        // Unequips every item of the same type in the target slot, itemState included, before
        // equipping it. As a result, itemState ends as the only equipped item of that type and
        // slot in the list.
        foreach (var sameSlotItem in CurrentEquipmentItems.Where(x => x.ItemTypeKey == itemState.ItemTypeKey && x.SlotId == itemState.SlotId))
        {
            sameSlotItem.Unequip();
        }

        itemState.Equip();

        // Remembered for CommitModifiedState; a later equip before the commit overwrites it.
        ItemJustEquiped = itemState;
    }

    public void RemoveItem(EquipmentItemState itemState, int slotId = 1)
    {
        itemState.Unequip();
        // Flags only the removal of the item that was equipped when StoreInitialState ran. The
        // server call waits for CommitModifiedState.
        if (ItemAlreadyEquiped != null && itemState.EquipmentId == ItemAlreadyEquiped.EquipmentId)
        {
            equipedItemWasUnequipped = true;
        }
    }

    public void StoreInitialState(string itemTypeKey)
    {
        ItemJustEquiped = null;
        equipedItemWasUnequipped = false;
        // Snapshot of the equipped item of this type. When several match, as with two accessory
        // slots, only the first is kept.
        ItemAlreadyEquiped = CurrentEquipmentItems.FirstOrDefault(x => x.ItemTypeKey == itemTypeKey && x.IsEquipped);
    }

    /// <summary>
    /// With isPreset set, only the pending pick is cleared and no call is sent.
    /// </summary>
    public void CommitModifiedState(bool isPreset = false)
    {
        if (!isPreset)
        {
            if (ItemJustEquiped != null && (ItemAlreadyEquiped == null || ItemJustEquiped.EquipmentId != ItemAlreadyEquiped.EquipmentId))
            {
                // Equipping an item different from the snapshot sends one equip, for example going
                // from A to B. Equipping the snapshot item itself again sends nothing.
                GameManager.Instance.EquipEquipment(ItemJustEquiped.EquipmentId, ItemJustEquiped.SlotId);
            }

            else if (ItemAlreadyEquiped != null && (ItemJustEquiped != null && ItemJustEquiped.EquipmentId != ItemAlreadyEquiped.EquipmentId || ItemJustEquiped == null && equipedItemWasUnequipped))
            {
                // This is reached only when the first branch did not run, so in practice the
                // unequip is sent when nothing new was picked and the snapshot item was removed.
                // For example, starting with A, removing it and committing unequips A.
                GameManager.Instance.UnequipEquipment(ItemAlreadyEquiped.EquipmentId, ItemAlreadyEquiped.SlotId);
            }
        }

        ItemJustEquiped = null;
    }

    public float GetEquippedBonus(Bonuses.Type bonusType)
    {
        // Reads the global hero equipment, not this instance. Each equipped item adds the matching
        // bonus values of its current level, at Levels index level minus one. For example, two
        // equipped items giving 5 and 3 for the type sum to 8.
        return Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.Where(q => q.IsEquipped).Sum(x => x.GetItemDefinition().Levels[x.CurrentLevel - 1].BonusesList.Where(u => u.Key == (int)bonusType).Sum(i => i.Value));
    }
}
