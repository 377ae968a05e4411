/*
 * Presents three knight hire slots, fills each with the knight for that position, and lets the
 * player hire one for gold. Awake maps each slot's hire button to the available knight at
 * positions 1 to 3 and wires every button to HireKnight. HireKnight finds the knight through
 * UIButton.current and runs the hire request. On enable and on every GameManager.UpdateKnight
 * event, CheckKnightsStatus disables the buttons, dims the other slots and counts down on a
 * blocker label while a knight is hired. With no knight hired, it enables the buttons at full
 * alpha and hides the blocker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Widgets for one knight slot, set in the inspector; knightID is filled at run time by
/// GetKnightsDetails.
/// </summary>
[Serializable]
public class KnightUIComponents
{
    public UIButton hireButton;
    public UILabel name;
    public UILabel bonus;
    public UILabel duration;
    public UILabel cost;
    public UISprite image;
    [ReadOnly]
    public uint knightID;
}

public class UIKnightsSelectionOverlay : MonoBehaviour
{
    public KnightUIComponents knight1;

    public KnightUIComponents knight2;

    public KnightUIComponents knight3;

    [Header("Blocker")]
    public GameObject blocker;

    public UILabel blockerLabel;

    private Knight currentHiredKnight;

    /// <summary>
    /// Slots are kept in position order: index 0 shows position 1.
    /// </summary>
    private KnightUIComponents[] knightsUIComponents = new KnightUIComponents[3];
    private void Awake()
    {
        knightsUIComponents[0] = knight1;
        knightsUIComponents[1] = knight2;
        knightsUIComponents[2] = knight3;

        // When no knight matches, FirstOrDefault on the dictionary returns a default pair whose
        // Value is null, and HireKnight then ignores that button.
        hireButtons.Add(knight1.hireButton, Game.Instance.Knights.FirstOrDefault(x => x.Value.Position == 1 && x.Value.IsAvailable).Value);
        hireButtons.Add(knight2.hireButton, Game.Instance.Knights.FirstOrDefault(x => x.Value.Position == 2 && x.Value.IsAvailable).Value);
        hireButtons.Add(knight3.hireButton, Game.Instance.Knights.FirstOrDefault(x => x.Value.Position == 3 && x.Value.IsAvailable).Value);

        // Set replaces any existing click handlers with HireKnight.
        EventDelegate.Set(knight1.hireButton.onClick, HireKnight);
        EventDelegate.Set(knight2.hireButton.onClick, HireKnight);
        EventDelegate.Set(knight3.hireButton.onClick, HireKnight);

        GetKnightsDetails();
    }

    /// <summary>
    /// Filled only once in Awake, so each button keeps the knight that was available at that
    /// moment.
    /// </summary>
    private Dictionary<UIButton, Knight> hireButtons = new Dictionary<UIButton, Knight>();

    private void OnEnable()
    {
        GameManager.UpdateKnight += CheckKnightsStatus;
        CheckKnightsStatus();
    }

    private void OnDisable()
    {
        GameManager.UpdateKnight -= CheckKnightsStatus;
        CancelInvoke("UpdateKnightTimer");
    }

    //toggle alpha on hire knight buttons - first hide them, then show the hiredknight UI
    //params - the hired knight ID
    private void ToggleHightlightHero(uint? heroID = null)
    {
        // With an id, every slot whose knightID differs fades to alpha 0.4 over 0.1 seconds while
        // the hired knight's slot keeps its alpha. Without an id, every slot returns to full
        // alpha.
        if (heroID != null)
        {
            foreach (var knight in knightsUIComponents)
            {
                if (knight.knightID != heroID || heroID == null)
                {
                    TweenAlpha.Begin(knight.hireButton.gameObject, 0.1f, 0.4f);
                }
            }
        }
        else
        {
            foreach (var knight in knightsUIComponents)
            {
                TweenAlpha.Begin(knight.hireButton.gameObject, 0.1f, 1f);
            }
        }

    }

    private void CheckKnightsStatus()
    {
        foreach (KeyValuePair<uint, Knight> knight in Game.Instance.Knights)
        {
            if (knight.Value.IsHired)
            {
                currentHiredKnight = knight.Value;
                ToggleHireButtons(false);

                ToggleHightlightHero(currentHiredKnight.ID);

                // The blocker's countdown starts at once and then repeats every second.
                InvokeRepeating("UpdateKnightTimer", 0.001f, 1.0f);
                return;
            }
        }
        NGUITools.SetActive(blocker, false);
        ToggleHireButtons(true);
        ToggleHightlightHero();
    }

    private void UpdateKnightTimer()
    {
        var serverTime = DateTime.UtcNow + Game.Instance.TimeOffset;
        var timeLeft = currentHiredKnight.ExpireTime - serverTime;

        if (serverTime > currentHiredKnight.ExpireTime)
        {
            CancelInvoke("UpdateKnightTimer");
            NGUITools.SetActive(blocker, false);
        }
        else
        {
            // The localized text's {HERO_NAME} and {TIME} placeholders are replaced, and the time
            // is wrapped in NGUI colour tags.
            blockerLabel.text = I2.Loc.ScriptLocalization.KnightHiredText.Replace("{HERO_NAME}", currentHiredKnight.Name).Replace("{TIME}", "[CDEB8B]" + Utils.FormatTime((float)timeLeft.TotalSeconds) + "[-]");
            NGUITools.SetActive(blocker, true);
        }

    }

    private void GetKnightsDetails()
    {
        // Slot i shows position i+1. A hired, no longer available knight at that position wins
        // over the available one. A position with neither leaves its slot's labels unchanged.
        for (byte i = 0; i < Game.Instance.Knights.Count; i++)
        {
            var knightIndex = i + 1;
            Knight knightToShow;

            var hiredKnight = Game.Instance.Knights.FirstOrDefault(x => x.Value.Position == knightIndex && x.Value.IsHired && !x.Value.IsAvailable).Value;
            if (hiredKnight != null)
            {
                knightToShow = hiredKnight;
            }
            else
            {
                knightToShow = Game.Instance.Knights.FirstOrDefault(x => x.Value.Position == knightIndex && x.Value.IsAvailable).Value;
            }
            
            if (knightToShow != null)
            {
                knightsUIComponents[i].name.text = knightToShow.Name;
                knightsUIComponents[i].bonus.text = "+" + knightToShow.BonusValue + "% " + Bonuses.Names[knightToShow.BonusType];
                // The duration is divided by 60 for display: a Duration of 120 shows "2" followed
                // by the localized hour word.
                knightsUIComponents[i].duration.text = (knightToShow.Duration / 60) + " " + I2.Loc.ScriptLocalization.Hour;
                knightsUIComponents[i].cost.text = Utils.FormatNumber(knightToShow.Cost) + " " + I2.Loc.ScriptLocalization.Gold;
                knightsUIComponents[i].image.spriteName = knightToShow.Image;
                knightsUIComponents[i].knightID = knightToShow.ID;
            }
        }
    }

    private void HireKnight()
    {
        // UIButton.current is the button that was clicked; hiring stops early when its slot had no
        // knight or there is not enough gold.
        if (hireButtons[UIButton.current] == null || !GameManager.Instance.CheckIfEnoughGoldAvailable((int)hireButtons[UIButton.current].Cost))
        {
            return;
        }
        var knightID = hireButtons[UIButton.current].ID;

        StartCoroutine(IHireKnight(knightID));
    }

    private void ToggleHireButtons(bool visible)
    {
        knight1.hireButton.isEnabled = visible;
        knight2.hireButton.isEnabled = visible;
        knight3.hireButton.isEnabled = visible;
    }

    /// <summary>
    /// The buttons stay disabled while the request runs. On a 200 response nothing more happens
    /// here, so they stay disabled until a status check enables them. Any other code enables them
    /// again and shows an error notice.
    /// </summary>
    private IEnumerator IHireKnight(uint knightID)
    {
        Response response = new Response();
        ToggleHireButtons(false);
        yield return StartCoroutine(RequestManager.Instance.HireKnight(knightID, response));

        if (response.Code == 200)
        {
        }
        else
        {
            ToggleHireButtons(true);
            UINotification.Instance.Show(
                I2.Loc.ScriptLocalization.ActionNotCompleted,
                I2.Loc.ScriptLocalization.PleaseTryAgainLater,
                "error_icon");
        }

        yield return null;
    }
}
