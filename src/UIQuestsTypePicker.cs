/*
 * Forwards a click to the empire quests view, selecting this component's quest type.
 */
using UnityEngine;

public class UIQuestsTypePicker : MonoBehaviour {
    public UIEmpireQuests.QuestsType QuestType;

    public void OnClick() {
        GameManager.Instance.uiScripts.uiEmpireQuests.PickQuestsTypes(QuestType);
    }
}
