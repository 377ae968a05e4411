using UnityEngine;

/// <summary>
/// Picks how long a new rally gathers troops before it marches: each click moves to the next of
/// rallyTimes (seconds) and hands it to the march troop selector.
/// </summary>
public class UIRallyTimeSelector : MonoBehaviour
{
	public UILabel timeLabel;
	public int[] rallyTimes = { 300, 600, 1800, 3600 };

	private int m_Index;

	void OnEnable()
	{
		m_Index = 0;
		Apply();
	}

	void OnClick()
	{
		m_Index = (m_Index + 1) % rallyTimes.Length;
		Apply();
	}

	private void Apply()
	{
		GameManager.Instance.uiScripts.uiSelectMarchTroops.rallyTime = rallyTimes[m_Index];
		timeLabel.text = Utils.FormatTime(rallyTimes[m_Index]);
	}
}
