/*
 * Drives the detail panel for one equipment item. SetItem fills the title, icon, level and bonus
 * rows, then shows either the live view (owned count, upgrade progress, equip or remove) or the
 * preset view, which reads and edits Game.Instance.HeroPresets.LocalEquipmentPresets instead of
 * the hero's state. While enabled, Update scrolls the bonus rows back and forth, and
 * CheckEquipmentState polls the upgrade timer to choose between the upgrade, help and speed-up
 * buttons. Presets are stored as preset slot, then equipment id, then slot id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SimpleJson;
using I2.Loc;

using UnityEngine;

public class UIHeroEquipmentListing : MonoBehaviour
{
    public UILabel titleLabel;

    public UISprite iconBackground;

    public UISprite iconSprite;

    public UIGrid detailsGrid;

    public GameObject detailItemPrefab;

    public UILabel levelLabel;

    public UIScrollView scrollView;

    public UIProgressBar ownedProgressBar;

    public UILabel ownedLabel;

    public GameObject equipButton;

    public GameObject removeButton;

    [Space(10)]
    public Color defaultTint;

    public Color upgradableTint;

    public Color upgradeStatsTint;

    [Header("Upgrade ")]
    public GameObject upgradeParent;

    public GameObject upgradeIndicator;

    public UIButton upgradeButton;

    public UIButton speedUpButton;

    public UIButton helpButton;

    /// <summary>
    /// Autoscroll direction: false moves toward the bottom bound, and true moves back to the top.
    /// </summary>
    private bool reverseScroll;

    /// <summary>
    /// Total height of the bonus rows, set in SetItem as row count times cell height. Update
    /// derives its turning point from it.
    /// </summary>
    private float autoscrollOffset;

    private EquipmentItemState currentItemState;

    private bool isPreset;

    private int presetSlot;

    /// <summary>
    /// Slot being equipped, defaulting to 1. It is passed to equip calls and used in preset slot
    /// matching.
    /// </summary>
    private int slotId = 1;

    private void OnEnable()
    {
        // Fires at once, then every 0.2 seconds. CheckEquipmentState cancels itself when no
        // upgrade timer exists, and OnDisable cancels it as well.
        InvokeRepeating("CheckEquipmentState", 0f, 0.2f);
    }

    private void Update()
    {
        if (!reverseScroll)
        {
            // Scrolls by -0.25 scaled by frame time and turns around past minus (content height
            // minus panel height minus 10). For example, 8 rows of 40 in a 200-high panel give
            // -(320 - 200 - 10) = -110.
            scrollView.Scroll((Time.deltaTime * -0.25f));
            if (scrollView.panel.clipOffset.y < -(autoscrollOffset - scrollView.panel.height - 10f))
            {
                reverseScroll = true;
            }
        }
        else
        {
            scrollView.Scroll((Time.deltaTime * 0.25f));
            // Reverses again once the offset comes back above 0.
            if (scrollView.panel.clipOffset.y > 0f)
            {
                reverseScroll = false;
            }
        }
    }

    private void OnDisable()
    {
        CancelInvoke("CheckEquipmentState");
    }

    public void SetItem(EquipmentItemState itemState, int slotId = 1, JSONNode detailsJson = null, bool isPreset = false, int presetSlot = 0)
    {
        // Stored first because SetPresetEquipmentItem reads presetSlot, and the click handlers
        // read all three later.
        this.slotId = slotId;
        this.isPreset = isPreset;
        this.presetSlot = presetSlot;
        var itemDefinition = itemState.GetItemDefinition();
        if (isPreset)
        {
            SetPresetEquipmentItem(itemState, itemDefinition);
        }
        else
        {
            SetEquipmentItem(itemState, itemDefinition);
        }

        levelLabel.text = (ScriptLocalization.Level + " " + itemState.CurrentLevel).ToUpper();

        // Reverse lookup of the group number by name. An unknown group yields key 0 from
        // FirstOrDefault, so a helmet in "set2" gives "Equipment_helmet2" and an unknown group
        // gives "Equipment_helmet0".
        var group = HeroEquipmentState.EquipmentGroups.FirstOrDefault(x => x.Value == itemDefinition.ItemGroup).Key;
        titleLabel.text = ScriptLocalization.Get("Equipment_" + itemDefinition.ItemType + group);

        iconBackground.spriteName = UIHeroItems.GetIconBackgroundSprite(itemDefinition, true);
        iconSprite.spriteName = UIHeroItems.GetIconEquipmentSprite(itemDefinition.ItemType, itemDefinition, true);

        // Shows only the current level's bonuses, with no gain column since nextLevel is omitted.
        // CurrentLevel must be at least 1.
        SetUpDetails(detailsGrid, detailItemPrefab, itemDefinition.Levels[itemState.CurrentLevel - 1]);

        var elements = detailsGrid.GetChildList().Count;
        var offset = detailsGrid.cellHeight;
        // Content height for the autoscroll bound in Update.
        autoscrollOffset = elements * offset;
    }

    public void SetEquipmentItem(EquipmentItemState itemState, EquipmentItemDefinition itemDefinition)
    {
        currentItemState = itemState;

        // Clamped to the last entry so the index stays in range at the top level. At level 5 of 5
        // this reads index 4, the current level itself.
        var nextLevel = itemDefinition.Levels[Mathf.Min(this.currentItemState.CurrentLevel, itemDefinition.Levels.Length - 1)];
        var currentLevel = itemDefinition.Levels[itemState.CurrentLevel - 1];

        var requiredItemsToUpgrade = itemDefinition.MaxLevel > itemState.CurrentLevel ? itemDefinition.Levels[itemState.CurrentLevel].QuanityRequired : 0;
        // Upgradable needs enough items, a level still to reach, and silver strictly above the
        // next level's cost; silver equal to the cost is not enough.
        var isUpgradable = this.currentItemState.ItemsOwned >= requiredItemsToUpgrade && requiredItemsToUpgrade > 0
            && Game.Instance.getResource(ResourceType.Silver).Amount > (ulong)nextLevel.SilverCost;

        // Below max level this reads like "7 / 10"; at max level only the owned count shows.
        ownedLabel.text = itemState.ItemsOwned + (itemDefinition.MaxLevel > itemState.CurrentLevel ? " / " + requiredItemsToUpgrade : string.Empty);
        // Full at max level; otherwise the owned ratio is set, which can exceed 1, for example 12
        // / 10 = 1.2.
        ownedProgressBar.value = requiredItemsToUpgrade > 0 ? (float)itemState.ItemsOwned / requiredItemsToUpgrade : 1f;

        NGUITools.SetActive(equipButton, !itemState.IsEquipped);
        NGUITools.SetActive(removeButton, itemState.IsEquipped);
        NGUITools.SetActive(upgradeIndicator.gameObject, isUpgradable);
        NGUITools.SetActive(ownedProgressBar.gameObject, true);
        // The upgrade area is shown only while a higher level exists.
        NGUITools.SetActive(upgradeParent.gameObject, itemDefinition.MaxLevel > itemState.CurrentLevel ? true : false);
        // The indicator shows only while the item is below max level and can be upgraded now.
        NGUITools.SetActive(upgradeIndicator.gameObject, itemDefinition.MaxLevel > itemState.CurrentLevel && isUpgradable);

    }

    public void SetPresetEquipmentItem(EquipmentItemState itemState, EquipmentItemDefinition itemDefinition)
    {
        currentItemState = itemState;
        var isEquippedInPreset = false;

        // The item counts as part of the preset only when its id is a key in that preset's
        // dictionary.
        if (Game.Instance.HeroPresets.LocalEquipmentPresets.Count != 0 && Game.Instance.HeroPresets.LocalEquipmentPresets.ContainsKey(presetSlot))
        {
            isEquippedInPreset = Game.Instance.HeroPresets.LocalEquipmentPresets[presetSlot].ContainsKey(currentItemState.EquipmentId);
        }

        NGUITools.SetActive(equipButton, !isEquippedInPreset);
        NGUITools.SetActive(removeButton, isEquippedInPreset);

        NGUITools.SetActive(ownedProgressBar.gameObject, false);
        NGUITools.SetActive(upgradeParent.gameObject, false);
        NGUITools.SetActive(upgradeIndicator.gameObject, false);
    }

    /// <summary>
    /// When nextLevel is given, each row also shows the gain over the current value. Bonuses are
    /// paired by position, so nextLevel's list must be in the same order and at least as long.
    /// </summary>
    public static void SetUpDetails(UIGrid parentGrid, GameObject itemPrefab, EquipmentLevel currentLevel, EquipmentLevel nextLevel = null)
    {
        var isUpgrade = nextLevel != null;
        Utils.ClearChildren(parentGrid.transform);

        for (int i = 0; i < currentLevel.BonusesList.Count; i++)
        {
            var bonus = currentLevel.BonusesList[i];
            // Bonuses.Names is indexed by the bonus type key.
            AddDetailItem(parentGrid, itemPrefab, Bonuses.Names[bonus.Key], bonus.Value, isUpgrade ? nextLevel.BonusesList[i].Value - bonus.Value : 0);
        }

        parentGrid.Reposition();
    }

    public static void AddDetailItem(UIGrid parentGrid, GameObject itemPrefab, string title, float bonus, float addedBonus = 0)
    {
        var newRow = NGUITools.AddChild(parentGrid.gameObject, itemPrefab);
        var row = newRow.GetComponent<UIDetailRow>();
        row.leftValue.text = title;
        // Values are wrapped in NGUI colour tags, and "[-]" closes the first colour before the
        // gain. Only a positive gain is appended, so zero or a drop adds nothing.
        row.rightValues[0].text = ("[2E0B0B]+" + bonus + "%");

        if (addedBonus > 0)
        {
            row.rightValues[0].text += " [-][004926]+" + addedBonus + "%";
        }

        Utils.StretchWidget(newRow.GetComponent<UIWidget>(), parentGrid.transform);
    }

    public void OnUpgradeClick()
    {
        // Opens the upgrade overlay with this item's state object.
        GameManager.Instance.uiScripts.uiUpgradeEquipmentOverlay.ShowUpgradeOverlay(currentItemState);
    }

    public void OnRequestHelp()
    {
        // Help goes to the single global upgrade timer, whichever item it belongs to.
        if (Game.Instance.UpgradeEquipmentTimer != null)
        {
            GameManager.Instance.RequestHelp(Game.Instance.UpgradeEquipmentTimer);
        }
    }

    public void OnEquipClick()
    {
        if (isPreset)
        {
            if (Game.Instance.HeroPresets.LocalEquipmentPresets.ContainsKey(presetSlot))
            {
                //remove previous (acessory)
                if (currentItemState.ItemTypeKey == "accessory")
                {
                    // An accessory replaces the entry that GetItemSlotForPreset finds for the same
                    // slot id; 0 means there is nothing to remove.
                    var itemToRemove = GetItemSlotForPreset();
                    if (itemToRemove != 0)
                    {
                        Game.Instance.HeroPresets.LocalEquipmentPresets[presetSlot].Remove(itemToRemove);

                    }
                }

                //remove previous (type)
                var typeToRemove = GetItemTypeForPreset();
                // Non-accessory types allow one item per preset, so the earlier item of the same
                // type is removed first, including this same item if listed. 0 means none was
                // found.
                if (typeToRemove != 0)
                {
                    Game.Instance.HeroPresets.LocalEquipmentPresets[presetSlot].Remove(typeToRemove);
                }

                // Dictionary.Add throws on a duplicate key, so any conflicting entry has to be
                // gone by this point.
                Game.Instance.HeroPresets.LocalEquipmentPresets[presetSlot].Add(currentItemState.EquipmentId, slotId);
            }
            else
            {
                // The first item picked for a preset creates its dictionary.
                Game.Instance.HeroPresets.LocalEquipmentPresets.Add(presetSlot, new Dictionary<int, int>());
                Game.Instance.HeroPresets.LocalEquipmentPresets[presetSlot].Add(currentItemState.EquipmentId, slotId);

            }
        }
        else
        {
            // EquipItem changes local state only; the GameManager call is made by
            // HeroEquipmentState.CommitModifiedState.
            Game.Instance.HeroCurrentEquipment.EquipItem(currentItemState, slotId);
        }

        // Both paths return to the previous window.
        UIWindow.GoBack();
    }

    private int GetItemSlotForPreset()
    {
        var slots = Game.Instance.HeroPresets.LocalEquipmentPresets[this.presetSlot];

        foreach (var item in slots)
        {
            // Returns the first entry with the same slot id and an equipment id above 20, or 0
            // when none matches.
            if (item.Value == slotId && item.Key > 20)
            {
                return item.Key;
            }
        }

        return 0;
    }

    private int GetItemTypeForPreset()
    {
        foreach (var kvp in Game.Instance.HeroPresets.LocalEquipmentPresets)
        {
            if (kvp.Key == this.presetSlot)
            {
                foreach (var kvp1 in kvp.Value)
                {

                    var key = kvp1.Key;

                    // First throws if a preset id is not among the hero's owned items, so every id
                    // in the preset must be owned.
                    var def = Game.Instance.HeroCurrentEquipment.CurrentEquipmentItems.First(x => x.EquipmentId == key);

                    // Accessories are skipped here because OnEquipClick matches them by slot
                    // instead.
                    if (def.ItemTypeKey == currentItemState.ItemTypeKey && def.ItemTypeKey != "accessory")
                    {
                        return key;
                    }
                }
            }
        }

        return 0;
    }

    public void OnRemoveClick()
    {
        if (isPreset)
        {
            Game.Instance.HeroPresets.LocalEquipmentPresets[presetSlot].Remove(currentItemState.EquipmentId);
            // Redraws the panel so the equip button replaces the remove button.
            SetItem(currentItemState, slotId, null, isPreset, presetSlot);
        }
        else
        {
            Game.Instance.HeroCurrentEquipment.RemoveItem(currentItemState, slotId);
            // Redraws in the same slot, so equipping again puts the item back where it was.
            SetItem(currentItemState, slotId);
        }
    }

    private void CheckEquipmentState()
    {
        if (Game.Instance.UpgradeEquipmentTimer == null)
        {
            // With no upgrade running, polling stops until the next OnEnable and only the upgrade
            // button shows.
            CancelInvoke("CheckEquipmentState");
            NGUITools.SetActive(upgradeButton.gameObject, true);
            NGUITools.SetActive(speedUpButton.gameObject, false);
            NGUITools.SetActive(helpButton.gameObject, false);
            return;
        }

        var eqTimer = Game.Instance.UpgradeEquipmentTimer;
        // Only the item being upgraded loses its upgrade button. Help is offered while the user is
        // in an alliance and no help has been asked; otherwise speed-up is shown.
        if (currentItemState.EquipmentId == eqTimer.EquipmentId)
        {
            NGUITools.SetActive(upgradeButton.gameObject, false);
            if (!eqTimer.isHelpRequested() && Game.Instance.User.IsInAlliance)
            {
                NGUITools.SetActive(helpButton.gameObject, true);
                NGUITools.SetActive(speedUpButton.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(speedUpButton.gameObject, true);
                NGUITools.SetActive(helpButton.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(upgradeButton.gameObject, true);
            NGUITools.SetActive(speedUpButton.gameObject, false);
            NGUITools.SetActive(helpButton.gameObject, false);
        }
    }
}
