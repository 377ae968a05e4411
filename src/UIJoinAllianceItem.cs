/*
 * One row of the join-alliance list. When enabled it links its InfiniteItemBehavior to the join
 * tab and that tab's list populator. SetAlliance fills the labels, picks the join or apply button
 * from the alliance status, and stores the alliance id that both button handlers send.
 */
using UnityEngine;

public class UIJoinAllianceItem : MonoBehaviour
{

    public UILabel allianceLeaderLabel;
	public UILabel allianceNameLabel;
	public UILabel allianceDetails;
    public UISprite iconSprite;
    public int allianceID;
    public UIButton joinButton;
    public UIButton applyButton;

    void OnEnable()
    {
        InfiniteItemBehavior currentItem = GetComponent<InfiniteItemBehavior>();
        currentItem.panel = GameManager.Instance.uiWindows.joinAllianceTab;
        currentItem.listPopulator = GameManager.Instance.uiWindows.joinAllianceTab.cachedGameObject.GetComponent<InfiniteListPopulator>();
    }

    public void SetAlliance(string leaderName, string allianceName, string allianceAcronym, int allianceId, string spriteName, Alliance allianceObj)
    {
        // A status of "open" shows only the join button and "join" shows only the apply button;
        // any other status hides both.
        NGUITools.SetActive(joinButton.gameObject, allianceObj.Status == "open");
        NGUITools.SetActive(applyButton.gameObject, allianceObj.Status == "join");
        allianceLeaderLabel.text = I2.Loc.ScriptLocalization.AllianceLeader + ": " + leaderName;
        // For example, acronym "ABC" and name "Knights" give the label "<ABC>Knights", with no
        // space between them.
        allianceNameLabel.text = "<" + allianceAcronym + ">" + allianceName;
        allianceDetails.text = I2.Loc.ScriptLocalization.AlliancePower + ": " + Utils.FormatNumber(allianceObj.Power) + "     " + I2.Loc.ScriptLocalization.Members + ": " + Utils.FormatNumber((long)allianceObj.Members) + "     " + I2.Loc.ScriptLocalization.AllianceGiftLevel + ": " + allianceObj.GiftLevel;
		
        allianceID = allianceId;
        // EventDelegate.Add skips a handler the list already holds, so a recycled row keeps one.
        EventDelegate.Add(joinButton.onClick, JoinAlliance);
    }

    public void JoinAlliance()
    {
        // Sends the join for the stored id, logs the action, then closes all open windows.
        GameManager.Instance.JointAlliance(allianceID);
        MetricsManagerHandler.Log_ActionCityView("Alliance", "Join Alliance", "Join Alliance Button");
        UIWindow.ShowClean();
    }

	public void ApplyToAlliance(){
		// Apply goes back one window before it sends the request, unlike join, which closes every
		// window.
		UIWindow.GoBack ();
		GameManager.Instance.PlayerAllianceActions("apply", allianceID);
	}
}
