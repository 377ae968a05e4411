/*
 * While enabled, checks once per second for a hired knight. It then shows the building's indicator
 * with that knight's avatar, or hides the indicator when no knight is hired.
 */
using UnityEngine;

public class UIKnightBuilding : MonoBehaviour
{
    public UISprite knightAvatar;
    public GameObject knightIndicator;

    void OnEnable()
    {
        InvokeRepeating("CheckKnightStatus", 0.001f, 1.0f);
    }

    void OnDisable()
    {
        CancelInvoke("CheckKnightStatus");
    }

    void CheckKnightStatus()
    {
        // Knights are looked up by the keys 1 through Count, and the first hired one found is
        // shown.
        for (uint i = 1; i <= (uint)Game.Instance.Knights.Count; i++)
        {
            if (Game.Instance.Knights[i].IsHired)
            {
                NGUITools.SetActive(knightIndicator, true);
                knightAvatar.spriteName = Game.Instance.Knights[i].Avatar;
                return;
            }
        }

        NGUITools.SetActive(knightIndicator, false);
    }
}
