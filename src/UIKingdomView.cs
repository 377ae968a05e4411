/*
 * While the kingdom panel is enabled it is registered as GameManager.activeView and the main gold
 * button is hidden; disabling the panel shows the button again.
 */
using UnityEngine;

public class UIKingdomView : MonoBehaviour
{
    UIPanel kingdomPanel;
    void Awake()
    {
        kingdomPanel = GetComponent<UIPanel>();
    }

    void OnDisable()
    {
        NGUITools.SetActive(GameManager.Instance.uiComponents.mainGoldButton, true);
    }

    void OnEnable()
    {
        GameManager.activeView = kingdomPanel;
        NGUITools.SetActive(GameManager.Instance.uiComponents.mainGoldButton, false);
    }
}
