/*
 * Tracks the player's copy of one equipment item: its level, owned count, equipped flag and slot.
 * The item type comes from the matching definition in Game.Instance.AvailableEquipmentItems.
 * Definitions must be loaded before Init, because GetItemDefinition throws when no id matches.
 */
using System.Linq;

public class EquipmentItemState
{
    public EquipmentItemState()
    {
    }

    public int EquipmentId
    {
        get;
        private set;
    }

    public int CurrentLevel
    {
        get;
        private set;
    }

    public int ItemsOwned
    {
        get;
        private set;
    }

    public bool IsEquipped
    {
        get;
        private set;
    }

    public string ItemTypeKey
    {
        get;
        private set;
    }

    public int SlotId
    {
        get;
        set;
    }

    public EquipmentItemState Init(int equipmentId, int currentLevel, int itemsOwned, bool isEquipped, int slotId)
    {
        EquipmentId = equipmentId;
        CurrentLevel = currentLevel;
        ItemsOwned = itemsOwned;
        IsEquipped = isEquipped;
        ItemTypeKey = GetItemDefinition().ItemType;
        SlotId = slotId;
        return this;
    }

    public void UpdateOwnedItems(int ownedItems)
    {
        ItemsOwned = ownedItems;
    }

    /// <summary>
    /// At least the required items, as on the listing screen.
    /// </summary>
    public bool IsUpgradeAvailable
    {
        get
        {
            var requiredItems = GetItemDefinition().GetRequiredQuantity(CurrentLevel);
            // A requirement of zero means no further level, so that case never counts as
            // upgradable. For example, needing 10 with 12 owned gives true.
            return requiredItems > 0 && ItemsOwned >= requiredItems;
        }
    }

    public EquipmentItemDefinition GetItemDefinition()
    {
        return Game.Instance.AvailableEquipmentItems.First(x => x.EquipmentId == EquipmentId);
    }

    public void Equip()
    {
        IsEquipped = true;
    }

    public void Unequip()
    {
        IsEquipped = false;
    }

    public void Upgrade()
    {
        CurrentLevel++;
    }

    public void SendUpgradeStart()
    {
        // The requirement is read before CurrentLevel changes, so this charges the cost of the
        // next level. It must run before Upgrade, or the cost of the level after that would be
        // charged instead.
        ItemsOwned -= GetItemDefinition().GetRequiredQuantity(CurrentLevel);
    }
}
