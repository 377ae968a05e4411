using System;
using System.Collections;
using System.Linq;
using I2.Loc;
using SimpleJson;
using UnityEngine;

/// <summary>
/// Lets the player pick how many of one troop to train, capped by both training capacity and what
/// the current resources can pay for.
/// </summary>
public class UITrainTroopsMenu : MonoBehaviour
{
    public TrainTroopsDisplay troops;

    private Troop selectedTroop;

    private uint foodRequired;
    private uint stoneRequired;
    private uint woodRequired;
    private uint ironRequired;
    private uint silverRequired;
    private uint troopNumber;

    private ulong maxTroopsResources;
    /// <summary>
    /// The smaller of the training capacity and the resource limit. Example: capacity 500 and
    /// resources for 320 gives 320.
    /// </summary>
    private uint maxTroops
    {
        get
        {
            // The cast keeps only the low 32 bits, so a resource limit above uint.MaxValue wraps
            // to a smaller number instead of clamping.
            return Math.Min(Game.Instance.TrainCapacity, (uint)maxTroopsResources);
        }
    }

    private void Awake()
    {
        dragObject = GameManager.Instance.uiWindows.buildingDetails.GetComponentInChildren<UIDragScrollView>();
    }

    public void ShowTrainMenu()
    {
        GameObject btn = UIButton.current.gameObject;
        // Only a button registered in the barracks entries fills the panel. Any other button still
        // toggles visibility below with the previous troop's data.
        if (UIBarracksWindow.troopMenuEntries.TryGetValue(btn, out selectedTroop))
        {
            troops.name.text = selectedTroop.Name;
            troops.upkeep.text = ScriptLocalization.Upkeep + ": [" + Utils.ColorToHex(Color.red) + "] -" + selectedTroop.Upkeep + "[-]";
            troops.type.text = ScriptLocalization.TroopsType + ": " + selectedTroop.TypeName;
            troops.trainDuration.text = Utils.FormatTime(Game.Instance.Bonuses.GetTrainingRealTime((int)(maxTroops * selectedTroop.TimeNeededToTrain)));
            troops.amount.value = Utils.FormatNumber(maxTroops);
            //always activate max troops
            troops.amountSlider.value = 1;
            troops.troopIcon.spriteName = "troop_tier_" + selectedTroop.Tier + "_" + selectedTroop.Type;
            troops.troopStrong.text = ScriptLocalization.TroopsStrongPoints + ": [" + Utils.ColorToHex(Color.green) + "]";
            troops.troopWeak.text = ScriptLocalization.TroopsWeakPoints + ": [" + Utils.ColorToHex(Color.red) + "]";

            // iterate through the strong agains lists
            foreach (string s in Game.Instance.TroopStrongAgainst[(int)selectedTroop.Type])
            {
                troops.troopStrong.text += s;
            }
            foreach (string s in Game.Instance.TroopWeakAgainst[(int)selectedTroop.Type])
            {
                troops.troopWeak.text += s;
            }


            // set resource requirements
            JSONNode resourcesNeededToTrain = selectedTroop.ResourcesNeededToTrain;
            // These are reset before parsing so that a resource the new troop does not need keeps
            // no cost from the previous troop.
            foodRequired = woodRequired = ironRequired = stoneRequired = silverRequired = 0;
            //hide all the resources
            NGUITools.SetActiveChildren(troops.resourceGrid, false);

            object resObject;
            if (resourcesNeededToTrain.TryGetValue("food", out resObject))
            {
                foodRequired = ConvertJson.ToUInt32(resourcesNeededToTrain["food"]);
                NGUITools.SetActive(troops.foodResourceAmount.cachedTransform.parent.gameObject, true);
            }
            if (resourcesNeededToTrain.TryGetValue("wood", out resObject))
            {
                woodRequired = ConvertJson.ToUInt32(resourcesNeededToTrain["wood"]);
                NGUITools.SetActive(troops.woodResourceAmount.cachedTransform.parent.gameObject, true);
            }
            if (resourcesNeededToTrain.TryGetValue("iron", out resObject))
            {
                ironRequired = ConvertJson.ToUInt32(resourcesNeededToTrain["iron"]);
                NGUITools.SetActive(troops.ironResourceAmount.cachedTransform.parent.gameObject, true);
            }
            if (resourcesNeededToTrain.TryGetValue("stone", out resObject))
            {
                stoneRequired = ConvertJson.ToUInt32(resourcesNeededToTrain["stone"]);
                NGUITools.SetActive(troops.stoneResourceAmount.cachedTransform.parent.gameObject, true);
            }
            if (resourcesNeededToTrain.TryGetValue("silver", out resObject))
            {
                silverRequired = ConvertJson.ToUInt32(resourcesNeededToTrain["silver"]);
                NGUITools.SetActive(troops.silverResourceAmount.cachedTransform.parent.gameObject, true);
            }

            // The resource limit has to be computed before SetRequirements, because
            // SetRequirements reads maxTroops.
            GetMaxTroopsResources();
            SetRequirements();

            // The grid is repositioned here because rows were just shown or hidden, which leaves
            // gaps.
            troops.resourceGrid.GetComponent<UIGrid>().repositionNow = true;
            troops.resourceGrid.GetComponent<UIGrid>().Reposition();

            MetricsManagerHandler.Log_ActionCityView(new string[] { "Train", "Open Train Window" });
        }

        
        // This toggles rather than shows, so calling it a second time closes the panel.
        NGUITools.SetActive(gameObject, !gameObject.activeSelf);

        troops.resourceGrid.GetComponent<UIGrid>().repositionNow = true;
        troops.resourceGrid.GetComponent<UIGrid>().Reposition();
    }
    
    public void LessTroops()
    {
        // One step is one troop of the 1..maxTroops span, 1/(maxTroops - 1) of the slider. If
        // maxTroops is 1, the step becomes infinite.
        troops.amountSlider.value -= (1.0f / (maxTroops - 1f));
    }
    
    public void MoreTroops()
    {
        troops.amountSlider.value += (1.0f / (maxTroops - 1f));
    }

    /*
     * Get the maximum amount of troops you can train based on your resources
     */
    public void GetMaxTroopsResources()
    {
        //how many troops you can train based on your resources
        ulong[] troopsNumber = new ulong[5];

        //food calculation
        ulong food = 0;
        if (foodRequired > 0)
        {
            food = Game.Instance.getResource(ResourceType.Food).Amount / foodRequired;
            // The limit is floored at 1 even when the player can't afford one troop, so the slider
            // always has at least one step. The train button stays disabled in that case.
            food = (ulong)(Mathf.Max(food, 1));
            troopsNumber[0] = food;
        }
        //wood calculation
        ulong wood = 0;
        if (woodRequired > 0)
        {
            wood = Game.Instance.getResource(ResourceType.Wood).Amount / woodRequired;
            wood = (ulong)(Mathf.Max(wood, 1));
            troopsNumber[1] = wood;
        }
        //iron calculation
        ulong iron = 0;
        if (ironRequired > 0)
        {
            iron = Game.Instance.getResource(ResourceType.Iron).Amount / ironRequired;
            iron = (ulong)(Mathf.Max(iron, 1));
            troopsNumber[2] = iron;
        }
        //stone calculation
        ulong stone = 0;
        if (stoneRequired > 0)
        {
            stone = Game.Instance.getResource(ResourceType.Stone).Amount / stoneRequired;
            stone = (ulong)(Mathf.Max(stone, 1));
            troopsNumber[3] = stone;
        }
        //silver calculation
        ulong silver = 0;
        if (silverRequired > 0)
        {
            silver = Game.Instance.getResource(ResourceType.Silver).Amount / silverRequired;
            silver = (ulong)(Mathf.Max(silver, 1));
            troopsNumber[4] = silver;
        }

        // Resources the troop does not need stay at 0 and are skipped. If the troop needs no
        // resources at all, Min throws on the empty sequence.
        maxTroopsResources = troopsNumber.Where(el => el != 0).Min();
    }

    /*
     * Sets the troop requirements and the number of troops based on the slider
     */
    public void SetRequirements()
    {
        // The slider range 0..1 maps onto 1..maxTroops. Example: with maxTroops 101 and slider
        // 0.5, the count is 51. With no slider event, the count defaults to the maximum.
        float value = UIProgressBar.current != null ? Mathf.Lerp(1, maxTroops, UIProgressBar.current.value) : maxTroops;
        // Convert.ToUInt32 rounds to the nearest value, with halves going to the even neighbour.
        troopNumber = Convert.ToUInt32(value);
        troops.trainDuration.text = Utils.FormatTime(Game.Instance.Bonuses.GetTrainingRealTime((int)(troopNumber * selectedTroop.TimeNeededToTrain)));
        troops.amount.value = Utils.FormatNumber(troopNumber);
        troops.upkeep.text = ScriptLocalization.Upkeep + ": [" + Utils.ColorToHex(Color.red) + "] -" + Utils.FormatNumber(troopNumber * selectedTroop.Upkeep) + "[-]";
        
        UpdateResources();
        
        bool resourcesAreEnough = CheckIfResourcesAreEnoughForTrain();
        if (resourcesAreEnough)
        {
            troops.trainButton.isEnabled = true;
        }
        else
        {
            troops.trainButton.isEnabled = false;
        }
    }

    /// <summary>
    /// Shows the cost for the chosen count against the amount owned, for every resource, including
    /// ones the troop doesn't need.
    /// </summary>
    public void UpdateResources()
    {
        //check the resources colors and reapply them
        troops.foodResourceAmount.text = Utils.FormatNumberKilo(foodRequired * troopNumber) + "/" + Utils.FormatNumberKilo(Game.Instance.getResource(ResourceType.Food).Amount);
        troops.woodResourceAmount.text = Utils.FormatNumberKilo(woodRequired * troopNumber) + "/" + Utils.FormatNumberKilo(Game.Instance.getResource(ResourceType.Wood).Amount);
        troops.ironResourceAmount.text = Utils.FormatNumberKilo(ironRequired * troopNumber) + "/" + Utils.FormatNumberKilo(Game.Instance.getResource(ResourceType.Iron).Amount);
        troops.stoneResourceAmount.text = Utils.FormatNumberKilo(stoneRequired * troopNumber) + "/" + Utils.FormatNumberKilo(Game.Instance.getResource(ResourceType.Stone).Amount);
        troops.silverResourceAmount.text = Utils.FormatNumberKilo(silverRequired * troopNumber) + "/" + Utils.FormatNumberKilo(Game.Instance.getResource(ResourceType.Silver).Amount);
        
        UpdateResourceLabelColors();
    }

    public void UpdateResourceLabelColors()
    {
        // food, wood
        if (foodRequired * troopNumber > Game.Instance.getResource(ResourceType.Food).Amount) {
            troops.foodResourceAmount.color = Color.red;
        }
        else
        {
            troops.foodResourceAmount.color = Color.green;
        }
        if (woodRequired * troopNumber > Game.Instance.getResource(ResourceType.Wood).Amount) {
            troops.woodResourceAmount.color = Color.red;
        }
        else
        {
            troops.woodResourceAmount.color = Color.green;
        }
        // iron, stone
        if (ironRequired * troopNumber > Game.Instance.getResource(ResourceType.Iron).Amount) {
            troops.ironResourceAmount.color = Color.red;
        }
        else
        {
            troops.ironResourceAmount.color = Color.green;
        }
        if (stoneRequired * troopNumber > Game.Instance.getResource(ResourceType.Stone).Amount) {
            troops.stoneResourceAmount.color = Color.red;
        }
        else
        {
            troops.stoneResourceAmount.color = Color.green;
        }
        // silver
        if (silverRequired * troopNumber > Game.Instance.getResource(ResourceType.Silver).Amount) {
            troops.silverResourceAmount.color = Color.red;
        }
        else
        {
            troops.silverResourceAmount.color = Color.green;
        }

    }

    /// <summary>
    /// Training is allowed only if every resource covers cost times count. Resources with a cost of
    /// 0 always pass.
    /// </summary>
    public bool CheckIfResourcesAreEnoughForTrain()
    {
        // food, wood
        if (foodRequired * troopNumber > Game.Instance.getResource(ResourceType.Food).Amount)
        {
            return false;
        }
        if (woodRequired * troopNumber > Game.Instance.getResource(ResourceType.Wood).Amount)
        {
            return false;
        }
        // iron, stone
        if (ironRequired * troopNumber > Game.Instance.getResource(ResourceType.Iron).Amount)
        {
            return false;
        }
        if (stoneRequired * troopNumber > Game.Instance.getResource(ResourceType.Stone).Amount)
        {
            return false;
        }
        // silver
        if (silverRequired * troopNumber > Game.Instance.getResource(ResourceType.Silver).Amount)
        {
            return false;
        }

        return true;
    }

    public void StartTrain()
    {
        if (troops.trainButton.isEnabled == true)
        {
            // If a training queue is already running, the player is offered a speed-up instead of
            // a second training, and the panel is toggled off.
            if (GameManager.isTrainingTroopsInProgress == true)
            {
                GameManager.Instance.uiModals.generalModalWithConfirmation.SetValues(
                    () => {
                        // The speed-up window needs a live queue timer. Without one, the modal
                        // just closes.
                        if (GameManager.Instance.uiScripts.uiBarracks.timerDisplay != null && GameManager.Instance.uiScripts.uiBarracks.timerDisplay.QueueTimer != null)
                        {
                            UISpeedUpItems.timerPressed = GameManager.Instance.uiScripts.uiBarracks.timerDisplay.QueueTimer;
                            UIWindow.ShowClean(GameManager.Instance.uiWindows.speedUpItems);
                        }
                        else
                        {
                            GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal();
                        }
                    },
                    GameManager.Instance.uiModals.generalModalWithConfirmation.CloseModal,
                    ScriptLocalization.TrainingInProgress,
                    ScriptLocalization.TrainInProgressSpeedUpCurrentTrain);
                GameManager.Instance.uiModals.generalModalWithConfirmation.CustomizeForSpeedUp();
                UIModal.Instance.Show(GameManager.Instance.uiModals.generalModalWithConfirmation.gameObject);
                NGUITools.SetActive(gameObject, !gameObject.activeSelf);
                return;
            }

            // No training is running, so this one starts.
            GameManager.Instance.StartTrain(selectedTroop.Tier, selectedTroop.Type, troopNumber);
        }
    }
    
    /// <summary>
    /// Keeps typed input within 1..maxTroops. Zero and text that won't parse become "1", and
    /// anything above maxTroops is clamped.
    /// </summary>
    public void CheckSliderInput()
    {
        string value = UIInput.current.value;
        value = NGUIText.StripSymbols(value);
        if (!string.IsNullOrEmpty(value))
        {
            float number;
            if (float.TryParse(value, out number))
            {
                if (number == 0)
                {
                    UIInput.current.value = "1";
                }
                else
                {
                    if (number > maxTroops)
                    {
                        UIInput.current.value = maxTroops.ToString();
                    }
                }
            }
            else
            {
                UIInput.current.value = "1";
            }
        }
    }

    private UIDragScrollView dragObject;

    // called when a number is entered into the label slider
    public void SetSliderInput()
    {
        // The change listener is removed while the slider is set, so this update doesn't trigger
        // the input check again, and it is added back afterwards.
        EventDelegate.Remove(troops.amount.onChange, CheckSliderInput);

        // float.Parse throws on text that is not a number.
        if (!string.IsNullOrEmpty(troops.amount.value) && float.Parse(troops.amount.value) != 0)
        {
            // Turns the typed count back into a slider fraction, the inverse of SetRequirements'
            // Lerp. Example: 50 of 200 gives 49/199.
            troops.amountSlider.value = (float)Math.Round((decimal)Mathf.InverseLerp(1, maxTroops, float.Parse(troops.amount.value)), 6);
        }
        else
        {
            troops.amountSlider.value = 1;
        }

        EventDelegate.Add(troops.amount.onChange, CheckSliderInput);
    }

    public void ShowTroopStats()
    {
        GameManager.Instance.uiModals.troopStats.SetTroop(selectedTroop);
        UIModal.Instance.Show(GameManager.Instance.uiModals.troopStats.gameObject);
    }

    /// <summary>
    /// Refreshes the resource labels and the train button once a second while the panel is enabled,
    /// since resources change over time.
    /// </summary>
    private IEnumerator Check() {
        while (true)
        {
            yield return new WaitForSeconds(1);
            yield return new WaitForEndOfFrame();

            UpdateResources();

            bool resourcesAreEnough = CheckIfResourcesAreEnoughForTrain();
            if (resourcesAreEnough)
            {
                troops.trainButton.isEnabled = true;
            }
            else
            {
                troops.trainButton.isEnabled = false;
            }
        }
    }

    void Start()
    {
        //set the slider event
        EventDelegate.Add(troops.amountSlider.onChange, SetRequirements);
        //set the labelslider
        EventDelegate.Add(troops.amount.onChange, CheckSliderInput);
        EventDelegate.Add(troops.amount.onSubmit, SetSliderInput);
    }

    /// <summary>
    /// Scroll-dragging of the building details view is turned off while this panel is open and
    /// turned back on in OnDisable.
    /// </summary>
    void OnEnable()
    {
        if (dragObject != null) dragObject.enabled = false;
        StartCoroutine("Check");

        // Forcing the slider to update raises onChange, which recomputes the requirements for the
        // current slider value.
        troops.amountSlider.ForceUpdate();
    }

    void OnDisable()
    {
        if (dragObject != null) dragObject.enabled = true;
        StopCoroutine("Check");       
    }
}
