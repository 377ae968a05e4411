using UnityEngine;

/// <summary>
/// Badge of the alliance gifts waiting to be opened: their count, hidden when there is none.
/// </summary>
public class UIAllianceGiftsNotify : MonoBehaviour
{
	public UILabel countLabel;

	public void OnUpdateEvent()
	{
		int count = Game.Instance.PlayerAllianceGifts.Count;
		countLabel.text = count.ToString();
		NGUITools.SetActive(gameObject, count > 0);
	}
}
