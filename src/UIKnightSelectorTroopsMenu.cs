/*
 * Shows the hired knight's name, bonus, avatar and remaining time in the troops menu, or a
 * no-knight view. It checks again on enable and on every GameManager.UpdateKnight event. When a
 * hired knight is found, a once-per-second timer counts down to its expiry in server time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIKnightSelectorTroopsMenu : MonoBehaviour
{
    [Header("Views")]
    public GameObject noHiredKnight;

    public GameObject hiredKnight;

    [Header("Hired Knight View")]
    public UILabel knightName;
    public UILabel knightBonus;
    public UILabel knightTime;
    public UISprite knightAvatar;

    private Knight currentHiredKnight;

    void OnEnable()
    {
        GameManager.UpdateKnight += CheckKnightStatus;
        CheckKnightStatus();
    }

    void OnDisable()
    {
        GameManager.UpdateKnight -= CheckKnightStatus;
        CancelInvoke("UpdateKnightTimer");
    }

    void CheckKnightStatus()
    {
        foreach (KeyValuePair<uint, Knight> knight in Game.Instance.Knights)
        {
            if (knight.Value.IsHired)
            {
                currentHiredKnight = knight.Value;

                NGUITools.SetActive(hiredKnight, true);
                NGUITools.SetActive(noHiredKnight, false);

                // For example, a BonusValue of 10 with a bonus named "Attack" gives "+10% Attack".
                knightBonus.text = "+" + currentHiredKnight.BonusValue + "% " + Bonuses.Names[currentHiredKnight.BonusType];
                knightName.text = currentHiredKnight.Name;
                knightAvatar.spriteName = currentHiredKnight.Avatar;

                InvokeRepeating("UpdateKnightTimer", 0.001f, 1.0f);
                return;
            }
        }
        NGUITools.SetActive(hiredKnight, false);
        NGUITools.SetActive(noHiredKnight, true);
    }

    void UpdateKnightTimer()
    {
        // Server time is the local UTC time shifted by the game's time offset, so the countdown
        // follows the server clock.
        var serverTime = DateTime.UtcNow + Game.Instance.TimeOffset;
        var timeLeft = currentHiredKnight.ExpireTime - serverTime;

        // Once the knight has expired, the timer stops and shows zeros; it only starts again at
        // the next status check.
        if (serverTime > currentHiredKnight.ExpireTime)
        {
            CancelInvoke("UpdateKnightTimer");
            knightTime.text = "00:00:00";
        }
        else
        {
            knightTime.text = "Duration: " + Utils.FormatTime((float)timeLeft.TotalSeconds);
        }
    }
}
