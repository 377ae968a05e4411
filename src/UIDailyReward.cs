using I2.Loc;
using UnityEngine;

/// <summary>
/// One day of the daily rewards: the day, the reward item, and its state (collected, to collect
/// today, locked). rewardCollected is the check mark drawn over a collected day.
/// </summary>
public class UIDailyReward : MonoBehaviour
{
	public UILabel dayLabel;
	public UILabel rewardLabel;
	public UISprite rewardIcon;
	public UISprite rewardCollected;
	public UILabel rewardCollectedDoubleText;
	public UISprite darkOverlay;
	public GameObject lockedSprite;

	public void SetCollected(Item reward, int day)
	{
		Set(reward, day, true, false);
	}

	public void SetToCollect(Item reward, int day)
	{
		Set(reward, day, false, false);
	}

	public void SetLocked(Item reward, int day)
	{
		Set(reward, day, false, true);
	}

	private void Set(Item reward, int day, bool isCollected, bool isLocked)
	{
		dayLabel.text = ScriptLocalization.Day + " " + day;
		rewardLabel.text = reward.GetTitle();
		rewardIcon.spriteName = reward.GetIconSpriteName();
		NGUITools.SetActive(rewardCollected.gameObject, isCollected);
		NGUITools.SetActive(rewardCollectedDoubleText.gameObject, false);
		NGUITools.SetActive(darkOverlay.gameObject, isCollected);
		NGUITools.SetActive(lockedSprite, isLocked);
	}
}
