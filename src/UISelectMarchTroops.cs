/*
 * Drives the troop-selection window used before a march starts or when a march preset is saved.
 * ShowSelectMarchTroops or OnEnablePresets sets the march type, target and size cap, then shows
 * the window. Its OnEnable picks a type from the active map tile when none was given, stacks the
 * caption bars and builds one slider item per owned troop kind through ListTroops. CheckTroops
 * receives a changed item, reruns UpdateDisplay and trims the other sliders through HandleOverflow
 * when the total passes maxMarchSize. BeginMarch checks march slots, stamina and shields and ends
 * in GameManager.StartMarch or StartRally, while SaveMarchPreset and ResetMarchPreset manage
 * preset slots; OnDisable drops the items and leaves preset mode.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SimpleJson;
using I2.Loc;

public class UISelectMarchTroops : MonoBehaviour
{
	#region components
	[Header("Components")]
	public UIWidget holder;
	public UILabel marchLoadLabel;
	public UILabel marchSizeLabel;
	public UILabel marchTimer;
	public GameObject unitPrefab;
	public GameObject content;
	public UIGrid grid;
	public UIScrollView scrollView;
    public UIWidget staminaHolder;
    public UILabel staminaLabel;
    public UIWidget rallyTimeHolder;
    public UILabel rallyTimeLabel;
    public UIWidget knightSelectorHolder;
    public UIWidget lordSelectorHolder;
    public UIWidget marchSlowWorningHolder;
    public UIWidget marchPresetHolder;
    public UIWidget marchPresetNameHolder;
    public UIInput presetName;
    public UITroopSelectorOverlay troopSelectorOverlay;
	public UIRallyTimeSelector rallyTimeSelector;
	#endregion

	#region buttons
	[Header("Buttons")]
	public UIButton startMarchButton;
	public UIButton queueMaxButton;
    public UIButton savePresetButton;
    public UIButton resetPresetButton;
	#endregion

	#region stats
	[Header("Stats")]
	[ReadOnly]
	public int totalLoadSelected;
	[ReadOnly]
	public uint totalTroops;
	[ReadOnly]
	public Vector2 startCoordinates;
	[ReadOnly]
	public Vector2 finishCoordinates;
	[ReadOnly]
	public float marchDuration;
	[ReadOnly]
	public int rallyTime;
	#endregion

	/// <summary>
	/// One entry per troop slider built by ListTroops. Totals, overflow trimming and the troops
	/// JSON are all computed from this list, and it is replaced with an empty list on OnDisable.
	/// </summary>
	List<UISelectMarchTroopsItem> listOfItems = new List<UISelectMarchTroopsItem>();
	private March.Type marchType;
    private EmbassyBuildingDetails targetEmbassyDetails;
    /// <summary>
    /// The effective cap: the bonus-adjusted march size, lowered to maxMarchSizeTarget when that is
    /// nonzero. It is recomputed whenever the lord choice can change it.
    /// </summary>
    private uint maxMarchSize;
    /// <summary>
    /// Cap imposed by the target; 0 means no cap. For example, a real size of 50,000 with a target
    /// of 30,000 gives maxMarchSize 30,000.
    /// </summary>
    private uint maxMarchSizeTarget;
	Vector2 marchTargetCoordinates;
	private bool showKnightSelector = false;
    private bool showLordSelector = false;
    private bool showStamina = false;
    private bool showRallyTime = false;
    private bool showMarchSlow = false;
    private bool wonderReinforceNoKing = false;
    private bool showMarchPresetHolder = false;
    private bool showMarchPresetNameHolder = false;
    /// <summary>
    /// 0 means a live march. Any other value is the preset slot being edited, and
    /// GetFinishCoordinates and the GoldKvK load rule both check it.
    /// </summary>
    private int SlotIndex = 0;
    /// <summary>
    /// Set by OnEnablePresets and cleared in OnDisable, so a preset session lasts for a single
    /// opening of the window.
    /// </summary>
    private bool isPreset = false;

    /// <summary>
    /// Stores the cap and target before showing the window, because showing it runs OnEnable, which
    /// reads marchType and marchTargetCoordinates. With the default None type, OnEnable infers the
    /// type from the active tile.
    /// </summary>
    public void ShowSelectMarchTroops(March.Type selectedMarchType = March.Type.None, Vector2 targetCoordinates = new Vector2(), uint maxTargetMarchSize = 0)
	{
        this.maxMarchSizeTarget = maxTargetMarchSize;
        var lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();
        var realMarchSize = Game.Instance.Bonuses.GetRealMarchSize(Game.Instance.MarchSize, lordSelector.TakeLordInBattle);
        this.maxMarchSize = (maxMarchSizeTarget == 0) ? realMarchSize : System.Math.Min(realMarchSize, maxMarchSizeTarget);
		this.marchType = selectedMarchType;
		marchTargetCoordinates = targetCoordinates;
		UIWindow.Show(GameManager.Instance.uiWindows.marchTroopSelector, true);
	}

    public void LordSelectorChanged()
    {
        UpdateDisplay();
    }

	/// <summary>
	/// Opens the same window in preset mode for slotIndex. isPreset has to be set before the window
	/// is shown, because OnEnable reads it to swap the march buttons for the save and reset
	/// buttons.
	/// </summary>
	public void OnEnablePresets(int slotIndex)
	{
		SlotIndex = slotIndex;
		isPreset = true;
        // A preset has no target, so no cap left by the march opened before applies.
        this.maxMarchSizeTarget = 0;
        var lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();
        var realMarchSize = Game.Instance.Bonuses.GetRealMarchSize(Game.Instance.MarchSize, lordSelector.TakeLordInBattle);
        this.maxMarchSize = (maxMarchSizeTarget == 0) ? realMarchSize : System.Math.Min(realMarchSize, maxMarchSizeTarget);
        UIWindow.Show (GetComponent<UIPanel> (), true);
	}

    /// <summary>
    /// Rebuilds the whole window each time it is shown. It sets the button visibility for preset or
    /// march mode, resets all layout flags, infers the march type, turns on the caption bars that
    /// type needs and finally lists the troops.
    /// </summary>
    private void OnEnable()
	{
        if (isPreset)
        {
            // A preset has no target, so it always uses the None branch of the switch below (a
            // Save label plus the preset name bar).
            marchType = March.Type.None;
        }

		NGUITools.SetActive(startMarchButton.gameObject, !isPreset);
		NGUITools.SetActive(queueMaxButton.gameObject, !isPreset);
        NGUITools.SetActive(savePresetButton.gameObject, isPreset);
        NGUITools.SetActive(resetPresetButton.gameObject, isPreset);

        bool hasPreset = Game.Instance.MarchPresets.ContainsKey(SlotIndex);
        // A slot that already holds a preset can only be reset and not saved over; an empty slot
        // can only be saved.
        savePresetButton.isEnabled = !hasPreset;
        resetPresetButton.isEnabled = hasPreset;

        UILordSelectorTroopsMenu lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();
		// The handler is removed before it is added so that repeated enables never subscribe it
		// twice.
		lordSelector.OnSelectorChanged -= LordSelectorChanged;
		lordSelector.OnSelectorChanged += LordSelectorChanged;

        showKnightSelector = false;
        showLordSelector = false;
        showStamina = false;
        showRallyTime = false;
        showMarchSlow = false;
        wonderReinforceNoKing = false;
        showMarchPresetHolder = false;
        showMarchPresetNameHolder = false;

        SetStartMarchButtonState(0);

        // Restores the scroll panel's default anchors. ShowCaptionBars then moves its top edge
        // down below whichever bars end up shown.
        scrollView.gameObject.GetComponent<UIPanel>().bottomAnchor.target = holder.transform;
        scrollView.gameObject.GetComponent<UIPanel>().bottomAnchor.absolute = 0;
        scrollView.gameObject.GetComponent<UIPanel>().topAnchor.absolute = -127;

        // Every flag is false at this point, so these calls hide all optional holders.
        // ShowCaptionBars turns back on only the ones the march type needs.
        NGUITools.SetActive(knightSelectorHolder.gameObject, showKnightSelector);
        NGUITools.SetActive(lordSelectorHolder.gameObject, showLordSelector);
        NGUITools.SetActive(staminaHolder.gameObject, showStamina);
        NGUITools.SetActive(rallyTimeHolder.gameObject, showRallyTime);
        NGUITools.SetActive(rallyTimeSelector.gameObject, showRallyTime);
        NGUITools.SetActive(marchSlowWorningHolder.gameObject, showMarchSlow);
        NGUITools.SetActive(marchPresetHolder.gameObject, showMarchPresetHolder);
        NGUITools.SetActive(marchPresetNameHolder.gameObject, showMarchPresetNameHolder);

		// Infers the type from what is on the selected tile. An allied building (alliance id above
		// 0 and equal to the user's) gets Reinforce with the tile as target, another building gets
		// Attack, an unowned gather point gets Gather, an owned one or a gathering tile gets
		// Attack, and a monster gets AttackMonster.
		if (marchType == March.Type.None && !isPreset)
        {
            if (GameManager.Instance.activeKingdomTile != null)
            {
                if (GameManager.Instance.activeKingdomTile.cacheResource is BuildingCacheResource)
                {
                    var buildingCache = GameManager.Instance.activeKingdomTile.cacheResource as BuildingCacheResource;
                    if (buildingCache.AllianceID == Game.Instance.User.AllianceId && buildingCache.AllianceID > 0)
                    {
                        marchType = March.Type.Reinforce;
                        marchTargetCoordinates = GameManager.Instance.activeKingdomTile.GetGridPosition();
                    }
                    else
                    {
                        marchType = March.Type.Attack;
                    }
                }
                else if (GameManager.Instance.activeKingdomTile.cacheResource is GatherPointCacheResource)
                {
                    if (string.IsNullOrEmpty(GameManager.Instance.activeKingdomTile.cacheResource.OwnerName))
                    {
                        marchType = March.Type.Gather;
                    }
                    else
                    {
                        marchType = March.Type.Attack;
                    }
                }
                else if (GameManager.Instance.activeKingdomTile.cacheResource is GatheringCacheResource)
                {
                    marchType = March.Type.Attack;
                }
                else if (GameManager.Instance.activeKingdomTile.cacheResource is MonsterCacheResource)
                {
                    marchType = March.Type.AttackMonster;
                }
            }
        }

		// Picks the start button label and the caption bars for each type. Reinforce and RallyJoin
		// show no knight or stamina bar, and RallyJoin also leaves the lord selector hidden.
		switch (marchType)
		{
			case March.Type.Attack:
				startMarchButton.gameObject.transform.Find("Label").GetComponent<UILabel>().text = ScriptLocalization.StartMarchAttack;
				showKnightSelector = true;
				showLordSelector = true;
                showMarchPresetHolder = true;
				break;
			case March.Type.Gather:
                showLordSelector = true;
                showMarchPresetHolder = true;
				startMarchButton.gameObject.transform.Find("Label").GetComponent<UILabel>().text = ScriptLocalization.StartMarchGather;
				break;
            case March.Type.AttackMonster:
                showKnightSelector = true;
                showStamina = true;
                showLordSelector = true;
                showMarchPresetHolder = true;
                // The displayed cost matches the 2,000 stamina check in BeginMarch.
                staminaLabel.text = ScriptLocalization.StaminaCost + ": 2,000";
                startMarchButton.gameObject.transform.Find("Label").GetComponent<UILabel>().text = ScriptLocalization.StartAttackMonster;
                break;
            case March.Type.Reinforce:
                if (GameManager.Instance.activeKingdomTile.cacheResource is WonderCacheResource) {
                    showLordSelector = true;
                    showMarchPresetHolder = true;
                    // If the user holds no King title in their own kingdom, the lord options
                    // are put into the "no king" state. That state also stops QueueMax and
                    // BeginMarchHandler from asking for the lord.
                    wonderReinforceNoKing = !Game.Instance.User.MyWonderTitles.Any(x => x.Key == Game.Instance.User.KingdomId && x.Value == (int)WonderTitleKind.King);
                }
                // This label is a fixed string and is not taken from ScriptLocalization.
                startMarchButton.gameObject.transform.Find("Label").GetComponent<UILabel>().text = "Send Reinforcements";
				break;
			case March.Type.RallyStart:
				showKnightSelector = true;
				showRallyTime = true;
				showLordSelector = true;
                showMarchPresetHolder = true;
				startMarchButton.gameObject.transform.Find("Label").GetComponent<UILabel>().text = ScriptLocalization.StartMarchAttack;
				break;
			case March.Type.RallyJoin:
                showMarchPresetHolder = true;
                startMarchButton.gameObject.transform.Find("Label").GetComponent<UILabel>().text = "Send Reinforcements";
				break;
            case March.Type.None:
                startMarchButton.gameObject.transform.Find("Label").GetComponent<UILabel>().text = "Save";
                showLordSelector = true;
                showMarchPresetNameHolder = true;
                break;
		}

		// The last argument shows the slowed-march warning when March.IntersectsForest reports a
		// travel type other than Default for the path from the user's position to the finish
		// coordinates.
		ShowCaptionBars(showKnightSelector, showLordSelector, wonderReinforceNoKing, showStamina, showRallyTime, showMarchPresetHolder, showMarchPresetNameHolder, March.IntersectsForest(new Vector2(Game.Instance.User.X, Game.Instance.User.Y), GetFinishCoordinates()) != March.MarchTravelType.Default);
        if (isPreset)
        {
            lordSelector.ShouldShowLordActive(SlotIndex);

			// In preset mode the lord toggle stays clickable only while the slot has no saved
			// preset. A saved slot disables the collider, so its lord choice cannot be changed.
			lordSelector.GetComponent<BoxCollider>().enabled = true;
			for (var i = Game.Instance.MarchPresets.GetEnumerator(); i.MoveNext();)
			{
				var pair = i.Current;
				if (pair.Key == SlotIndex)
				{
					lordSelector.GetComponent<BoxCollider>().enabled = false;
					break;
				}
                else
                {
                    lordSelector.GetComponent<BoxCollider>().enabled = true;
                }
			}
        }

		ListTroops(SlotIndex);
    }

    /// <summary>
    /// Stacks the shown bars from top to bottom, each placed at the running height and then adding
    /// its own height; the scroll view's top goes below the last bar. For example, knight, lord and
    /// preset bars sit at -133, -213 and -293, and the scroll top ends at -358.
    /// </summary>
    public void ShowCaptionBars(bool showKnightSelector, bool showLordSelector, bool isWonderReinforceNoKing, bool showStaminaHolder, bool showRallyTimeHolder, bool showMarchPresetHolder, bool showMarchPresetNameHolder, bool showMarchSlowedWarning=false)
    {
        var captionBarHeight = 133;
        var staminaHeight = 50;
        var increments = 80;
        var presetIncrements = 65;

        if (showKnightSelector)
        {
            NGUITools.SetActive(knightSelectorHolder.gameObject, true);
            knightSelectorHolder.gameObject.GetComponent<UIWidget>().topAnchor.absolute = - captionBarHeight;
            captionBarHeight += increments;
        }

        if (showLordSelector)
        {
            // This has to run before the selector is activated so that it opens already in the
            // wonder no-king state.
            if (isWonderReinforceNoKing)
            {
                var lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();
                lordSelector.SetupWonderReinforceNoKingState();
            }
            
            NGUITools.SetActive(lordSelectorHolder.gameObject, true);
			lordSelectorHolder.gameObject.GetComponent<UIWidget>().topAnchor.absolute = -captionBarHeight;
			// With the preset name bar below it, the lord bar's bottom is pinned one increment
			// under its top, which fixes its height to 80.
			if (showMarchPresetNameHolder) {
				lordSelectorHolder.gameObject.GetComponent<UIWidget>().bottomAnchor.absolute = -captionBarHeight - increments;
			}
			captionBarHeight += increments;
        }

        if (showMarchPresetHolder)
        {
            NGUITools.SetActive(marchPresetHolder.gameObject, true);
            marchPresetHolder.gameObject.GetComponent<UIWidget>().topAnchor.absolute = -captionBarHeight;
            captionBarHeight += presetIncrements;
        }

		if (showMarchPresetNameHolder) {
			NGUITools.SetActive(marchPresetNameHolder.gameObject, true);
			marchPresetNameHolder.gameObject.GetComponent<UIWidget>().topAnchor.absolute = -captionBarHeight;
			captionBarHeight += increments;
			presetName.GetComponent<BoxCollider>().enabled = true;
			presetName.defaultText = ScriptLocalization.MarchPreset + " " + SlotIndex;
			// GetMarchPresetName also disables the name input's collider when the slot is already
			// saved, so a saved name cannot be edited.
			presetName.value = GetMarchPresetName();
		}
			
        if (showStaminaHolder)
        {
            NGUITools.SetActive(staminaHolder.gameObject, true);
            // The stamina bar is drawn 5 units higher than the running height, and it still adds
            // its full 50.
            staminaHolder.gameObject.GetComponent<UIWidget>().topAnchor.absolute = -(captionBarHeight-5);
            captionBarHeight += staminaHeight;
        }

        if (showRallyTimeHolder)
        {
            NGUITools.SetActive(rallyTimeSelector.gameObject, true);
            NGUITools.SetActive(rallyTimeHolder.gameObject, true);
            rallyTimeHolder.gameObject.GetComponent<UIWidget>().topAnchor.absolute = -captionBarHeight;
            captionBarHeight += staminaHeight;
        }

        if (showMarchSlowedWarning)
        {
            marchSlowWorningHolder.gameObject.GetComponent<UIWidget>().topAnchor.absolute = -captionBarHeight;
            NGUITools.SetActive(marchSlowWorningHolder.gameObject, true);
            // The warning adds 5 more than the other 50-unit bars, which keeps the scroll view
            // clear of it.
            captionBarHeight += staminaHeight+5;
        }

        scrollView.gameObject.GetComponent<UIPanel>().topAnchor.absolute = -captionBarHeight;   
    }
	/// <summary>
	/// Creates one slider item for each entry in GameManager.Instance.troops that the user owns at
	/// least one of. In preset mode or for a nonzero presetSlot, each item is seeded with the saved
	/// amount. It then refreshes the totals and repositions the grid.
	/// </summary>
	public void ListTroops(int presetSlot = 0)
	{
        uint totalTroops = 0;
        uint troopCount = 0;
        uint presetTroopAmount = 0;

        var troops = GameManager.Instance.troops;
		listOfItems = new List<UISelectMarchTroopsItem>();
        grid.sorting = UIGrid.Sorting.Alphabetic;

		foreach (var troop in troops)
		{
			// User troops are looked up by tier and then by type, both as strings. If UserTroops
			// is empty, the overlay switches to its no-troops state.
			if (Game.Instance.UserTroops.Count > 0)
			{
                presetTroopAmount = 0;

                troopSelectorOverlay.SetState(UITroopSelectorOverlay.State.None);
				var tierTroops = Game.Instance.UserTroops[troop.Tier.ToString()];
				object troopCountObject;
				if (tierTroops.TryGetValue(troop.Type.ToString(), out troopCountObject))
				{
					troopCount = ConvertJson.ToUInt32(troopCountObject);

					if(isPreset || presetSlot != 0)
					{
						presetTroopAmount = GetTroopPresetValue(troop, presetSlot);
					}
				}
				else
				{
					troopCount = 0;
				}
			}
			else
			{
                troopSelectorOverlay.SetState(UITroopSelectorOverlay.State.NoTroops);
			}

			if (troopCount > 0)
			{
				var unit = NGUITools.AddChild(grid.gameObject, unitPrefab);
                var script = unit.GetComponent<UISelectMarchTroopsItem>();
                var widget = unit.GetComponent<UIWidget>();

                // Sorts tiers high to low under the grid's alphabetic sort. Tier 4 is named
                // "5_type" and tier 1 "8_type", so tier 4 comes first. Troops of one tier are then
                // ordered by type.
                unit.name = ((long)9 - troop.Tier).ToString();
                unit.name = unit.name + "_" + troop.Type.ToString();

                widget.leftAnchor.target = content.transform;
                widget.leftAnchor.absolute = 10;
                widget.rightAnchor.target = content.transform;
                widget.rightAnchor.absolute = -10;
                widget.ResetAndUpdateAnchors();

				bool show = false;
				// show is true when the edited slot already has a saved preset, and it is passed
				// on to the item.
				for (var i = Game.Instance.MarchPresets.GetEnumerator(); i.MoveNext();)
				{
					var pair = i.Current;
					if (pair.Key == SlotIndex)
					{
						show = true;
					}
				}
					
				script.SetData(troopCount, troop, this, maxMarchSize, presetTroopAmount, show);
                var slider = script.slider.foregroundWidget;
                // The slider's foreground sprite is switched on only after a 0.3 second delay.
                StartCoroutine(Timer.Start(0.3f, true, () =>
                {
                    slider.gameObject.GetComponent<UISprite>().enabled = true;
                }));
                listOfItems.Add(script);
            }

			totalTroops += troopCount;
		}

		UpdateDisplay();
        grid.Reposition();

        StartCoroutine(ResetScrollPosition());
	}

	/// <summary>
	/// Reads the saved count for this troop from the slot's preset JSON, shaped as
	/// preset.troops[tier][type] = count, matching what SaveMarchPreset writes. It returns 0 when
	/// the slot, tier or type is absent. A presetSlot of 0 falls back to SlotIndex.
	/// </summary>
	private uint GetTroopPresetValue(Troop troop, int presetSlot = 0)
	{
		int slot = presetSlot != 0 ? presetSlot : SlotIndex;
		for (var i = Game.Instance.MarchPresets.GetEnumerator(); i.MoveNext();)
		{
			var pair = i.Current;
            if (pair.Key == slot)
			{
				var presetTroops = pair.Value.GetValue("preset") as SimpleJson.JSONNode;
				var troops = presetTroops.GetValue("troops") as SimpleJson.JSONNode;
				for (var tierKeys = troops.NodesWithKeys.GetEnumerator(); tierKeys.MoveNext();)
				{
					for (var j = troops.NodesWithKeys.GetEnumerator(); j.MoveNext();)
					{
						var tierKey = j.Current.Key;
						var tier = ConvertJson.ToInt32(tierKey);
						var troopTypes = j.Current.Value;
						if (tier == troop.Tier)
						{
							for (var k = troopTypes.NodesWithKeys.GetEnumerator(); k.MoveNext();)
							{
								var typeKey = k.Current.Key;
								var type = ConvertJson.ToInt32(typeKey);
								var value = ConvertJson.ToUInt32(k.Current.Value);
								if (type == troop.Type)
								{
									return value;
								}
							}
						}
					}
				}
			}
        }
		return 0;
	}

	/// <summary>
	/// Runs after the frame has been drawn, so the grid has its new children before the scroll view
	/// resets to the top and the grid is laid out again.
	/// </summary>
	private IEnumerator ResetScrollPosition()
    {
		yield return new WaitForEndOfFrame();
		scrollView.SetDragAmount(0, 0, false);
		scrollView.ResetPosition();
		scrollView.UpdatePosition();
		grid.Reposition();
    }

	private void SetStartMarchButtonState(uint numberOfTroops)
	{
		if (numberOfTroops == 0)
		{
			startMarchButton.isEnabled = false;
		}
		else
		{
			startMarchButton.isEnabled = true;
		}
	}

    /// <summary>
    /// True while the sum of all sliders is no more than maxMarchSize; a sum equal to the cap still
    /// counts as in limits.
    /// </summary>
    public bool MarchSizeInLimits()
	{
        uint count = 0;

		foreach (UISelectMarchTroopsItem item in listOfItems)
		{
            count = count + (uint) item.currentSliderValue;
		}

		if (count > this.maxMarchSize)
        {
            return false;
        }

        return true;
	}

	/// <summary>
	/// Recomputes the cap from the current lord choice, then the selected total, the load and the
	/// slowest selected speed, and updates the labels, the start button and marchDuration.
	/// BeginMarch sends marchDuration on to StartMarch.
	/// </summary>
	public void UpdateDisplay()
	{
        bool hasPreset = Game.Instance.MarchPresets.ContainsKey(SlotIndex);
        // totalTroops here still holds the value from the previous call, because it is recounted a
        // few lines below.
        savePresetButton.isEnabled = totalTroops == 0 || hasPreset ? false : true;

		var lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();
		var realMarchSize = Game.Instance.Bonuses.GetRealMarchSize(Game.Instance.MarchSize, lordSelector.TakeLordInBattle);
		this.maxMarchSize = (maxMarchSizeTarget == 0) ? realMarchSize : System.Math.Min(realMarchSize, maxMarchSizeTarget);
		
        totalTroops = 0;
		// A sentinel far above any real speed. Only sliders with a nonzero value can lower it, so
		// with nothing selected it stays above 999999 and the duration becomes 0.
		var speed = 100000000f;
		var load = 0f;

		foreach (UISelectMarchTroopsItem item in listOfItems)
		{
			totalTroops += (uint)item.currentSliderValue;
			if (speed > item.GetTroop().RealSpeed && item.currentSliderValue > 0)
			{
				speed = item.GetTroop().RealSpeed;
			}	
			load += (long)item.GetTroop().Load * item.currentSliderValue;
		}

        marchSizeLabel.text = Utils.FormatNumber(totalTroops) + " / " + Utils.FormatNumber(this.maxMarchSize);

        var realLoad = Game.Instance.Bonuses.GetRealTroopLoad((int)load, lordSelector.TakeLordInBattle);

		// For a live march to a GoldKvK gather point, the shown load is divided by 1000 and
		// floored, so 2,500,000 displays as 2,500. QueueMax uses the same divisor.
		if (SlotIndex == 0 && marchType != March.Type.RallyJoin && GameManager.Instance.activeKingdomTile != null && GameManager.Instance.activeKingdomTile.cacheResource != null && GameManager.Instance.activeKingdomTile.cacheResource is GatherPointCacheResource && GameManager.Instance.activeKingdomTile.cacheResource.MapResourceType == MapCacheResource.ResourceType.GoldKvK)
		{
			realLoad = (int)Mathf.Floor((float)realLoad / 1000);
		}

        marchLoadLabel.text = Utils.FormatNumber(realLoad);

        SetStartMarchButtonState(totalTroops);

        if (speed > 999999f) {
            speed = 1;
            marchDuration = 0;
        } else {
            speed = Game.Instance.Bonuses.GetMarchRealSpeed(speed, lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>().TakeLordInBattle, this.marchType);
            marchDuration = March.GetMarchTotalTimePreview(new Vector2(Game.Instance.User.X, Game.Instance.User.Y), GetFinishCoordinates(), speed);
        }
			
		marchTimer.text = Utils.FormatTime(marchDuration);
	}

	/// <summary>
	/// Takes diff troops from the given sliders, spreading the cut evenly. A slider that cannot
	/// cover its share goes to 0, and its shortfall plus the division remainder is carried into a
	/// recursive call. The list itself is changed: empty sliders are removed and, when fewer troops
	/// remain to cut than sliders, the list is cut down from the front to that many, so the next
	/// call takes at least 1 from each. Example: diff 10 over 2, 50, 50 gives 0, 47, 47 with 2
	/// carried, then 46, 46.
	/// </summary>
	private void HandleOverflow(List<UISelectMarchTroopsItem> _troopSelectors, int diff)
	{
        var remainingOverFlow = 0;

        if(_troopSelectors.Count == 0)
        {
            return;
        }

        var leftover = diff / _troopSelectors.Count;

        for (int i = 0; i < _troopSelectors.Count; i++)
        {
            var _troopSelector = _troopSelectors[i];
            if (_troopSelector.currentSliderValue - leftover < 0)
            {
                remainingOverFlow = remainingOverFlow + (leftover - _troopSelector.currentSliderValue);
                _troopSelector.currentSliderValue = 0;
            }
            else
            {
                _troopSelector.currentSliderValue = _troopSelector.currentSliderValue - leftover;
            }
        }

        remainingOverFlow = remainingOverFlow + diff % _troopSelectors.Count;
        _troopSelectors.RemoveAll(x => x.currentSliderValue <= 0);
       
        if (_troopSelectors.Count > remainingOverFlow)
        {
            var difference = _troopSelectors.Count - remainingOverFlow;
            for (int j = 0; j < difference; j++)
            {
                _troopSelectors.RemoveAt(0);
            }
        }

		if(remainingOverFlow > 0)
		{
			HandleOverflow(_troopSelectors, remainingOverFlow);
		}
	}

	/// <summary>
	/// Positive when the sliders add up to more than the cap, and negative when they are under it.
	/// </summary>
	private int GetTotalOverflow()
	{
		return listOfItems.Sum(x => x.currentSliderValue) - (int) this.maxMarchSize;
	}

	/// <summary>
	/// Trims the sliders other than the one just moved, so the user's change is kept. Two identical
	/// lists are built because HandleOverflow removes entries from activeTroops, while leftTroops
	/// keeps every affected item so its label and slider can be refreshed afterwards.
	/// </summary>
	public void CheckOverflow(UISelectMarchTroopsItem slider)
	{
		var leftTroops = listOfItems.FindAll(x => (x.troopType != slider.troopType || x.troopTier != slider.troopTier) && x.currentSliderValue > 0);
						 
		var activeTroops = listOfItems.FindAll(x => (x.troopType != slider.troopType || x.troopTier != slider.troopTier) && x.currentSliderValue > 0);

		HandleOverflow(activeTroops, GetTotalOverflow());

        foreach (var troop in leftTroops)
        {
            troop.selectedNrOfSoldiersLabel.value = Utils.FormatNumber(troop.currentSliderValue);
            // The slider position is the chosen count as a fraction of the item's total soldiers.
            troop.slider.value = troop.currentSliderValue / (float)troop.TotalNrOfSoldiers;
        }
	}

	/// <summary>
	/// UpdateDisplay runs first so that totalTroops and maxMarchSize are current before the
	/// overflow test, and again afterwards to show the trimmed values.
	/// </summary>
	public void CheckTroops(UISelectMarchTroopsItem slider)
	{
		UpdateDisplay();
		//check if we have overflow
		if (totalTroops > this.maxMarchSize)
		{
			CheckOverflow(slider);
		}

		UpdateDisplay();
	}

	/// <summary>
	/// Clears every slider and then fills them in grid child order until the cap runs out. A troop
	/// that can only be partly taken stops the fill, so the troops after it stay at 0.
	/// </summary>
	public void QueueMax()
	{
		UILordSelectorTroopsMenu lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();
		List<Transform> children = grid.GetChildList();
        for (int i = 0; i < listOfItems.Count; i++)
        {
            listOfItems[i].slider.value = 0;
        }

		// Adds the lord before filling, because TakeLordInBattle changes the real march size and
		// the load bonus used below. A march whose lord selector is hidden, or a wonder
		// reinforcement without a king, never adds the lord.
		if (showLordSelector && !lordSelector.IsLordInBattle && !lordSelector.TakeLordInBattle && !wonderReinforceNoKing)
		{
			lordSelector.OnLordSelectorClick();
		}

        totalTroops = 0;

		// Marching to a gather point also limits the fill by the point's remaining
		// ResourceQuantity, compared against each troop's bonus-adjusted load. For GoldKvK the
		// load is divided by 1000.
		var gatherPoint = GameManager.Instance.activeKingdomTile != null ? GameManager.Instance.activeKingdomTile.cacheResource as GatherPointCacheResource : null;
		if (gatherPoint != null)
		{
            int resouceQuantity = gatherPoint.ResourceQuantity;
			float divider = (gatherPoint.MapResourceType == MapCacheResource.ResourceType.GoldKvK) ? 1000 : 1;
            for (int i = 0; i < children.Count; i++)
            {
                var toggler = children[i].GetComponent<UISelectMarchTroopsItem>();

                // Takes all of this troop, or only what the cap minus the current totalTroops
                // field allows when that is less.
                uint troopCount = (int)this.maxMarchSize - totalTroops > toggler.TotalNrOfSoldiers ? toggler.TotalNrOfSoldiers : this.maxMarchSize - totalTroops;
				int load;
				load = (int) Mathf.Floor(Game.Instance.Bonuses.GetRealTroopLoad((int)(toggler.GetTroop().Load * troopCount), lordSelector.TakeLordInBattle)/ divider);
				if (load > resouceQuantity)
				{
					// When this troop's load would exceed what is left at the point, the slider is
					// set to the troop count GetRealTroopFromLoad gives for the remainder, plus
					// one, and nothing more is left to fill.
					float troopsFromLoad = Game.Instance.Bonuses.GetRealTroopFromLoad(resouceQuantity, toggler.GetTroop().Load/ divider, lordSelector.TakeLordInBattle) + 1;
					toggler.slider.value = troopsFromLoad / (float) toggler.TotalNrOfSoldiers;
					resouceQuantity = 0;
				}
				else
				{
					resouceQuantity -= load;
					toggler.slider.value = System.Math.Min((float)troopCount / (float) toggler.TotalNrOfSoldiers, 1);
				}

                // The fill stops after a partly taken troop or once the resource has run out.
                if (toggler.slider.value < 1 || Math.Max(0, resouceQuantity) == 0)
                {
                    break;
                }
            }
		}
		else
		{
            //normal case, infinite load

            for (int i = 0; i < children.Count; i++)
            {
                var toggler = children[i].GetComponent<UISelectMarchTroopsItem>();

                // Without a resource limit, each troop takes the remaining capacity, capped at all
                // of its soldiers.
                var fraction = (float)(maxMarchSize - totalTroops) / (float)toggler.TotalNrOfSoldiers;

                toggler.slider.value = System.Math.Min(fraction, 1);

                if (toggler.slider.value < 1)
                {
                    break;
                }
            }
		}
	    MetricsManagerHandler.Log_ActionKingdomView(new string[] {"Troop Selector", "Queue Max "+marchType.ToString()});
	}

    private bool isNull(object obj)
    {
        if(obj == null)
        {
            return true;
        }

        return false;
    }

    private IEnumerator ShowMarchOnMap(int currentNoOfMarches)
    {

        GameManager.Instance.uiComponents.switchViewButton.GetComponent<UISwitchViewButton>().OpenKingdomView();

        yield return new WaitForEndOfFrame();

        KingdomGridHandler.Instance.CenterGridPosition(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));

    }

	/// <summary>
	/// A live march ends at the reinforce target, at the selected rally's owner or at the active
	/// tile. A preset (nonzero SlotIndex) has no destination and returns the zero vector.
	/// </summary>
	private Vector2 GetFinishCoordinates()
	{
		if (SlotIndex == 0)
		{
			switch (marchType)
			{
			case March.Type.Reinforce:
				{
					return marchTargetCoordinates;
				}
			case March.Type.RallyJoin:
				{
					return Game.Instance.SelectedRally.Owner.Coordinates;
				}
			default:
				{
					return GameManager.Instance.activeKingdomTile.GetGridPosition();
				}
			}
		}

		return new Vector2 ();
	}
		
    /// <summary>
    /// Does nothing when no march slots are free or no troops are chosen. A monster attack needs at
    /// least 2,000 stamina. Gather and monster marches go straight to BeginMarchHandler, while
    /// attack, reinforce and rally marches first ask for confirmation when an active peace shield
    /// still has time left.
    /// </summary>
    public void BeginMarch()
    {

        // This assignment comes before every check, so it is reset even when the march is not
        // started.
        GameManager.Instance.ExecuteAfterHideAll = GameManager.QueueAction.None;

        if (MarchManager.Instance.NrOfAvailableMarchesLeft > 0)
        {
            if (totalTroops > 0)
            {
                startCoordinates = new Vector2(Game.Instance.User.X, Game.Instance.User.Y);
				finishCoordinates = GetFinishCoordinates();
                
                var troopsJson = GetSelectedTroops();

                if (marchType == March.Type.AttackMonster && Game.Instance.HeroHandler.Stamina.Amount < 2000)
                {
                    // Started on GameManager so the delayed popup still appears even if this
                    // window is hidden in the meantime.
                    GameManager.Instance.StartCoroutine(ShowNotEnoughStaminaPopup());
                   
                    return;
                }
                else
                {
                    // get shield active to see if it needs have a confirmation
                    bool needToConfirmShield = false;
                    Booster peaceShield = Game.Instance.ActiveBoosts.Find(x => x.IsPeaceShield());

                    if (peaceShield != null && peaceShield.TimeLeft > 0)
                    {
                        needToConfirmShield = true;
                    }

                    switch (marchType)
                    {
                        case March.Type.Gather:
                        case March.Type.AttackMonster:
                        {
                            BeginMarchHandler(finishCoordinates, troopsJson);
                            break;
                        }
                        case March.Type.Attack:
                        case March.Type.Reinforce:
                        case March.Type.RallyStart:
						case March.Type.RallyJoin:
						{
							// Joining a rally always targets the rally owner's coordinates instead
							// of the tile.
							Vector2 marchEndCoordinates = (marchType == March.Type.RallyJoin) ? Game.Instance.SelectedRally.Owner.Coordinates : finishCoordinates;
                            if (needToConfirmShield)
                            {
                                GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
                                 () =>
						         {
							         BeginMarchHandler(marchEndCoordinates, troopsJson);
						         },
                                 () =>
						         {
							         GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
						         },
									ScriptLocalization.ActiveShieldPopUp,
									ScriptLocalization.Get("ActiveShieldPopUpDescription")
						         );

                                StartCoroutine(ShowModalWithConfirmation());
                            }
						    else
						    {
							    BeginMarchHandler(marchEndCoordinates, troopsJson);
						    }
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the troops payload as {tier: {type: count}}, with tiers 1 up to the highest tier in
    /// the list. Tiers with no selected troops are left out, so 500 of type 3 at tier 2 gives
    /// {"2":{"3":500}}.
    /// </summary>
    private JSONClass GetSelectedTroops()
    {

		var troopsJson = new JSONClass();
		int totalTiers = 0;
		listOfItems.ForEach((obj) =>
         {
             if ((int)obj.GetTroop().Tier > totalTiers)
             {
                 totalTiers = (int)obj.GetTroop().Tier;
             }
         });

		for (int i = 1; i <= totalTiers; i++)
		{
			JSONClass tierJson = null;
			foreach (UISelectMarchTroopsItem item in listOfItems)
			{
				if (item.currentSliderValue > 0 && (int)item.GetTroop().Tier == i)
				{
					if (tierJson == null)
					{
						tierJson = new JSONClass();
					}
					tierJson.Add(item.GetTroop().Type.ToString(), new JSONData(item.currentSliderValue));
				}
			}
			if (tierJson != null)
			{
				troopsJson.Add(i.ToString(), tierJson);
			}
		}
        return troopsJson;
	}

	/// <summary>
	/// Returns the saved name for the current slot and locks the name input, or the default
	/// "MarchPreset N" label when the slot is empty.
	/// </summary>
	private string GetMarchPresetName()
	{
		for (var i = Game.Instance.MarchPresets.GetEnumerator(); i.MoveNext();)
		{
			var pair = i.Current;
            if (pair.Key == SlotIndex)
			{
				var name = pair.Value.GetValue("name") as SimpleJson.JSONNode;
				presetName.GetComponent<BoxCollider>().enabled = false;
				return name;
			}
        }

		return ScriptLocalization.MarchPreset + " " + SlotIndex;
	}

    /// <summary>
    /// Sends the preset to GameManager and then writes the same data into
    /// Game.Instance.MarchPresets, in the shape that GetTroopPresetValue and GetMarchPresetName
    /// read. The local Dictionary.Add throws if the slot is already present, which the save button
    /// guards against by being disabled for saved slots.
    /// </summary>
    public void SaveMarchPreset()
    {
		UILordSelectorTroopsMenu lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();
		var troopsJson = GetSelectedTroops();

        GameManager.Instance.SaveMarchPreset("march", presetName.value, SlotIndex, troopsJson, lordSelector.TakeLordInBattle);

		var marchPresetJson = new JSONClass();
		marchPresetJson.Add("type", "march");
		marchPresetJson.Add("name", presetName.value);
		marchPresetJson.Add("slot", SlotIndex);

		var preset = new JSONClass();
		preset.Add("troops", troopsJson);
		if (lordSelector.TakeLordInBattle)
		{
			// The key "hero" is written only when the lord goes along; it is not written as false
			// otherwise.
			preset.Add("hero", 1);
		}
		marchPresetJson.Add("preset", preset);
		Game.Instance.MarchPresets.Add(SlotIndex, marchPresetJson);

        UIWindow.GoBack();
    }

    /// <summary>
    /// Asks for confirmation first. Confirming needs a reset item, so without one only an error
    /// modal is shown and the slot is kept.
    /// </summary>
    public void ResetMarchPreset()
    {
        ItemResetMarchPreset resetMarchPresetItem = Game.Instance.Items.GetResetMarchPresetItem();
        
        GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
             () =>
         {
            // if not item found, show a popup and no allow allow reset
            if(resetMarchPresetItem == null)
            {
                GameManager.Instance.ShowGeneralModal(
                    ScriptLocalization.ResetMarchPresetItem,
                    ScriptLocalization.ActionNotCompleted,
                    ScriptLocalization.NoResetMarchPresetItem
                );
            }
            else
            {
                // Reset preset
                GameManager.Instance.ResetMarchPreset(resetMarchPresetItem, SlotIndex);      
            }
        },
             () =>
         {
          GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
         },
            ScriptLocalization.March,
            ScriptLocalization.ResetMarchPresetConfirmationDescription
         );

        UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
    }

    /// <summary>
    /// If the lord could go but is not selected, a warning asks first. "Add my lord" only toggles
    /// the lord and closes the modal, so the user has to start the march again, while "Continue"
    /// marches without the lord. Wonder reinforcements without a king skip this warning.
    /// </summary>
    private void BeginMarchHandler(Vector2 coordFinished, JSONClass troopsJson)
    {
        UILordSelectorTroopsMenu lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();

        if (showLordSelector && !lordSelector.IsLordInBattle &&! lordSelector.TakeLordInBattle && !wonderReinforceNoKing)
        {
            GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
                () =>
                {
                    lordSelector.OnLordSelectorClick();
                    GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
                },
                () =>
                {
                    ContinueWithBeginMarch(this.finishCoordinates, troopsJson);
                },
                ScriptLocalization.Warning,
                ScriptLocalization.LordInfo + "\n\n" + ScriptLocalization.MarchWithNoLord
            ).CustomizeButtons(ScriptLocalization.AddMyLord, ScriptLocalization.Continue);
            
            StartCoroutine(ShowModalWithConfirmation());
        }
        else
        {
            ContinueWithBeginMarch(this.finishCoordinates, troopsJson);
        }
    }

    private void ContinueWithBeginMarch(Vector2 coordFinished, JSONClass troopsJson)
    {
        // Closes the window before starting the march. OnDisable then clears the items, while
        // troopsJson was already built.
        UIWindow.GoBack();

        UILordSelectorTroopsMenu lordSelector = lordSelectorHolder.GetComponent<UILordSelectorTroopsMenu>();
        if (marchType == March.Type.Reinforce || marchType == March.Type.Gather)
            SoundManager.Instance.PlayGatherMarchSound();
        else
            SoundManager.Instance.PlayAttackMarchSound();

        if (marchType == March.Type.RallyStart)
        {
            // The lord is sent only when its selector was shown for this march type and it is
            // toggled on. Rallies pass the rallyTime field instead of a duration.
            GameManager.Instance.StartRally(rallyTime, coordFinished, troopsJson, showLordSelector && lordSelector.TakeLordInBattle);
        }
        else
        {
            GameManager.Instance.StartMarch(coordFinished, marchType, this.marchDuration, troopsJson, showLordSelector && lordSelector.TakeLordInBattle);
        }
    }

    /// <summary>
    /// Waits until the end of the frame before opening the confirmation modal.
    /// </summary>
    private IEnumerator ShowModalWithConfirmation()
    {
        yield return new WaitForEndOfFrame();

        UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject, 0f, true);
    }

    private IEnumerator ShowNotEnoughStaminaPopup()
    {
        yield return new WaitForSeconds(0.2f);

        GameManager.Instance.ShowGeneralModal(
            ScriptLocalization.Stamina,
            string.Empty,
            ScriptLocalization.NotEnoughStamina
        );
        
    }

    /// <summary>
    /// Drops the item references and leaves preset mode, so the next plain opening behaves as a
    /// live march. The grid children are not destroyed while the game is shutting down.
    /// </summary>
    private void OnDisable()
    {
        listOfItems = new List<UISelectMarchTroopsItem>();
        
        if (isPreset)
		{
            isPreset = false;
            SlotIndex = 0;
		}

        if (!GameManager.isShuttingDown)
        {
            ClearView();
        }
    }

    /// <summary>
    /// Always destroys the first child. The loop depends on NGUITools.Destroy detaching that child
    /// from the grid, so that childCount goes down on each pass.
    /// </summary>
    public void ClearView()
    {
        while(grid.transform.childCount > 0)
        {
            NGUITools.Destroy(grid.transform.GetChild(0).gameObject);
        }
    }
}
