using UnityEngine;

public class UITroopSelectorOverlay : MonoBehaviour
{
    #region Enums

    public enum State
    {
        None,
        NoTroops,
        NoEmbassy
    }

    #endregion

    [Header("Empty States")]
    public GameObject noTroops;
    public GameObject noReinforcements;

    [Header("Components to disable")]
    public UIButton startMarchButton;
    public UIButton autoSelectTroopsButton;

    public State currentState;

    /// <summary>
    /// Every child is hidden and both buttons are disabled first, so only the state being chosen
    /// shows its panel.
    /// </summary>
    public void SetState(State state)
    {
        NGUITools.SetActive(gameObject, true);
        NGUITools.SetActiveChildren(gameObject, false);
        startMarchButton.isEnabled = false;
        autoSelectTroopsButton.isEnabled = false;

        switch (state)
        {
            case State.NoTroops:
                {
                    NGUITools.SetActive(noTroops, true);
                    break;
                }

            case State.NoEmbassy:
                {
                    NGUITools.SetActive(noReinforcements, true);
                    break;
                }

            // Any state that isn't recognised acts like None: the overlay hides and marching is
            // enabled again.
            default:
            case State.None:
                {
                    NGUITools.SetActive(gameObject, false);
                    startMarchButton.isEnabled = true;
                    autoSelectTroopsButton.isEnabled = true;
                    break;
                }
        }
    }
}
