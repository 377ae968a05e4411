/*
 * Builds the daily reward grid each time the modal is enabled, and collects the day's bonus by
 * button, video ad, like or closing. OnEnable picks the button layout, spawns one tile per
 * Game.Instance.DailyRewards entry, maps each day to its Item, and then calls Set to mark the
 * tiles. Each collect path rechecks Game.Instance.isDailyBonusAvailable, disables the buttons and
 * calls GameManager.Instance.CollectDailyBonus with different flags.
 */
using I2.Loc;
using UnityEngine;
using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class UIDailyRewardsModal : MonoBehaviour
{
	public UILabel daysInARowText;
	public UILabel doubleRewardText;
	public UIButton collectButton;
	public UIButton videoAdButton;
	public UIButton likeButton;
	public UIWidget threeButtons;
	public UIWidget twoButtons;
	public bool isCollected;
	public UIGrid grid;
	public GameObject prefab;

	/// <summary>
	/// OnEnable fills one slot per daily reward entry in list order, and Set reads them back by the
	/// same running index.
	/// </summary>
	public UIDailyReward[] rewards = new UIDailyReward[30];

	/// <summary>
	/// Cleared by ShowVideoAd, which makes CloseAndCollectDailyReward do nothing until the next
	/// OnEnable sets it again.
	/// </summary>
	private bool candForceCloseModal;
	private bool shouldShowFacebookLike;

	/// <summary>
	/// Maps each day number to its Item; a repeated day makes Dictionary.Add in OnEnable throw.
	/// </summary>
	private Dictionary<int, Item> rewardItems = new Dictionary<int, Item>();
	private Item itemToCollect;
	private UIDailyReward rewardToCollect;
	private int currentDay;

	private void Awake()
	{
		candForceCloseModal = true;

		collectButton = null;
		videoAdButton = null;
		if(likeButton)
		{
			likeButton = null;
		}
	}
		
	/// <summary>
	/// Takes the button references by child name from whichever layout
	/// GameManager.shouldShowFacebookLike activates; in the two-button case likeButton is left as
	/// it was.
	/// </summary>
	private void SetButtons()
	{
		shouldShowFacebookLike = GameManager.shouldShowFacebookLike;
		NGUITools.SetActive(this.threeButtons.gameObject, shouldShowFacebookLike);
		NGUITools.SetActive(this.twoButtons.gameObject, !shouldShowFacebookLike);
		if(shouldShowFacebookLike)
		{
			collectButton = threeButtons.transform.Find("Collect Button").GetComponent<UIButton>();
			videoAdButton = threeButtons.transform.Find("Video Ad Button").GetComponent<UIButton>();
			likeButton = threeButtons.transform.Find("Like Button").GetComponent<UIButton>();
		}
		else
		{
			collectButton = twoButtons.transform.Find("Collect Button").GetComponent<UIButton>();
			videoAdButton = twoButtons.transform.Find("Video Ad Button").GetComponent<UIButton>();
		}
	}

	public void OnEnable()
	{
		// Each opening may collect on close again until its own video ad is started.
		candForceCloseModal = true;
		SetButtons();
		grid.transform.ClearChildren();

		int i = 0;
		this.rewardItems = new Dictionary<int, Item>();

		// Each entry carries itemId and day; for example, day 3 gives the tile the name "Day: 3".
		Game.Instance.DailyRewards.ForEach(delegate(SimpleJson.JSONNode dataObject)
		{
			var item = Game.Instance.Items.GetItem(ConvertJson.ToString(dataObject.GetValue("itemId")));
			this.rewardItems.Add(ConvertJson.ToInt32(dataObject.GetValue("day")), item);
			var go = this.AddDailyReward(this.prefab);
			go.name = "Day: " + ConvertJson.ToInt32(dataObject.GetValue("day"));
			var script = go.GetComponent<UIDailyReward>();
			rewards[i] = script;
			i++;
		});

		this.Set();

		// A like stored by LikeDailyReward is collected here, after Set has picked
		// rewardToCollect; the collect callback then deletes the key.
		if(PlayerPrefs.HasKey("dailyRewardLike"))
		{
			CollectFacebookLikeReward();
		}
	}

	private void OnDisable()
	{
		//reset
		this.grid.transform.ClearChildren();
	}

	/// <summary>
	/// Marks tiles before the reward to collect as collected, that tile as to collect (or collected
	/// once taken), and later tiles as locked, each with a running day number. Example, not yet
	/// collected, keys 1 to 7, current key 3, streak 5: key 1 is not 3, so days drops to 4, and the
	/// tiles get 4 and 5 collected, 6 to collect, then 7 to 10 locked.
	/// </summary>
	private void Set()
	{
		var days = Game.Instance.CurrentDayInARowForDailyReward;
		var currentDay = Game.Instance.CurrentDayInARow;
		// The value is 1 only when the first key is the reward to collect; then the info text
		// shows and days is not lowered.
		var isFirstReward = this.rewardItems.Keys.ToList()[0] == Game.Instance.CurrentRewardToBeCollectedForDailyReward ? 1 : 2;
		isCollected = !Game.Instance.isDailyBonusAvailable;
		collectButton.isEnabled = !isCollected;
		videoAdButton.isEnabled = !isCollected;
		if(likeButton)
		{
			likeButton.isEnabled = !isCollected;
		}

		if(isFirstReward == 1)
		{
			daysInARowText.text = ScriptLocalization.DailyRewardsInfoText;
		}
		else
		{
            daysInARowText.text = ScriptLocalization.DailyRewardsDaysInARow.Replace("{DAYS}", currentDay.ToString() + " " + ScriptLocalization.Days);
			days -= 1;
		}


		// Once set, every later key takes the locked branch.
		var toCollectNumber = false;
		int x = 0;
		foreach(var pair in this.rewardItems)
		{
			if(!toCollectNumber && pair.Key != Game.Instance.CurrentRewardToBeCollectedForDailyReward)
			{
				if(isCollected)
				{
					// Earlier tiles count up from days as below. Once today's reward is taken, later
					// tiles continue from currentDay instead.
					rewards[x++].SetCollected(this.GetRewardForDay(pair.Key), days++);
				}
				else
				{
					rewards[x++].SetCollected(this.GetRewardForDay(pair.Key), days++);
				}
			} 
			else if (!toCollectNumber && pair.Key == Game.Instance.CurrentRewardToBeCollectedForDailyReward)
			{
				itemToCollect = this.GetRewardForDay(pair.Key);
				rewardToCollect = rewards[x];
				if(shouldShowFacebookLike)
				{
					doubleRewardText.text = ScriptLocalization.DailyRewardLikeFacebookWatchAdInfo;
				}
				else
				{
					doubleRewardText.text = ScriptLocalization.DailyRewardWatchAdInfo;
				}
				if(isCollected)
				{
					rewards[x++].SetCollected(itemToCollect, currentDay++);
				}
				else
				{
					rewards[x++].SetToCollect(itemToCollect, days++);
				}
				toCollectNumber = true;
			}
			else
			{
				if(isCollected)
				{
					rewards[x++].SetLocked(this.GetRewardForDay(pair.Key), currentDay++);
				}
				else
				{
					rewards[x++].SetLocked(this.GetRewardForDay(pair.Key), days++);
				}
			}
		}
	}

	private Item GetRewardForDay(int day)
	{
		return this.rewardItems[day];
	}

	public void CollectDailyReward()
	{
		//check if we still have this available
		isCollected = !Game.Instance.isDailyBonusAvailable;
		if(!isCollected)
		{
			collectButton.isEnabled = false;
			videoAdButton.isEnabled = false;
			if(likeButton)
			{
				likeButton.isEnabled = false;
			}
			GameManager.Instance.CollectDailyBonus(() => AnimateAndClose(), false, false, false);
		}
	}

	/// <summary>
	/// Collects without animation, only marking the bonus as taken in the callback, and passes true
	/// as the last CollectDailyBonus flag.
	/// </summary>
	public void CloseAndCollectDailyReward()
	{
		//check if we still have this available
		if(!candForceCloseModal) return;

		isCollected = !Game.Instance.isDailyBonusAvailable;
		if(!isCollected)
		{
			collectButton.isEnabled = false;
			videoAdButton.isEnabled = false;
			if(likeButton)
			{
				likeButton.isEnabled = false;
			}
			GameManager.Instance.CollectDailyBonus(() => 
				{
					Game.Instance.isDailyBonusAvailable = false;
				}, false, false, true);
		}
	}

	public void CollectVideoAdReward()
	{
		StartCoroutine(ICollectVideoAdReward());
	}

	/// <summary>
	/// Reads availability after the frame ends, then collects with the first flag set and shows the
	/// double label.
	/// </summary>
	IEnumerator ICollectVideoAdReward()
	{
		yield return new WaitForEndOfFrame();

		//check if we still have this available
		isCollected = !Game.Instance.isDailyBonusAvailable;
		if(!isCollected)
		{
			collectButton.isEnabled = false;
			videoAdButton.isEnabled = false;
			if(likeButton)
			{
				likeButton.isEnabled = false;
			}
			GameManager.Instance.CollectDailyBonus(() => AnimateAndClose(true), true, false, false);
		}
	}

	public void CollectFacebookLikeReward()
	{
		StartCoroutine(ICollectFacebookLikeReward());
	}

	/// <summary>
	/// Follows the same steps as the video path, but with the second flag set.
	/// </summary>
	IEnumerator ICollectFacebookLikeReward()
	{
		yield return new WaitForEndOfFrame();

		//check if we still have this available
		isCollected = !Game.Instance.isDailyBonusAvailable;
		if(!isCollected)
		{
			collectButton.isEnabled = false;
			videoAdButton.isEnabled = false;
			if(likeButton)
			{
				likeButton.isEnabled = false;
			}
			GameManager.Instance.CollectDailyBonus(() => 
				{
					if(PlayerPrefs.HasKey("dailyRewardLike"))
					{
						PlayerPrefs.DeleteKey("dailyRewardLike");
						PlayerPrefs.Save();
					}

					AnimateAndClose(true);
				}, false, true, false);

		}
	}

	private void AnimateAndClose(bool isDoubleReward = false)
	{
		AnimateCollectSucces(isDoubleReward);
		StartCoroutine("CloseDailyRewardsWindow");
		Game.Instance.isDailyBonusAvailable = false;
	}

	/// <summary>
	/// The marker starts empty at five times its size; after 0.7 seconds it fills over 1.4 seconds
	/// and shrinks over 1 second, ending at 2.1 seconds, before the 3 second close.
	/// </summary>
	private void AnimateCollectSucces(bool isDoubleReward = false)
	{
		rewardToCollect.rewardCollected.fillAmount = 0;
		rewardToCollect.rewardCollected.transform.localScale = 5 * Vector3.one;

		NGUITools.SetActive(rewardToCollect.rewardCollected.gameObject, true);
		NGUITools.SetActive(rewardToCollect.rewardCollectedDoubleText.gameObject, isDoubleReward);
		NGUITools.SetActive(rewardToCollect.darkOverlay.gameObject, true);

		HOTween.To(rewardToCollect.rewardCollected, 1.4f, new TweenParms().Prop("fillAmount", 1).Ease(EaseType.EaseOutBack).Delay(.7f));
		HOTween.To(rewardToCollect.rewardCollected.transform, 1f, new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseOutBack).Delay(.7f));

		if(rewardToCollect.gameObject.GetComponent<TweenScale>() != null)
		{
			rewardToCollect.gameObject.GetComponent<TweenScale>().style = UITweener.Style.Once;
			rewardToCollect.gameObject.GetComponent<TweenScale>().to = new Vector3(1f, 1f, 1f);
		}

		rewardToCollect.GetComponent<UIButton>().isEnabled = false;
	}

	private IEnumerator CloseDailyRewardsWindow()
	{
		yield return new WaitForSeconds(3);
		yield return new WaitForEndOfFrame();

		UIWindow.Hide(GameManager.Instance.uiWindows.dailyRewardsModal);
	}

	private GameObject AddDailyReward(GameObject prefab)
	{
		var go = NGUITools.AddChild(this.grid.gameObject, prefab);
		this.grid.Reposition();

		return go;
	}

	public void ShowVideoAd()
	{
		candForceCloseModal = false;
		VideoAdHandler.ShowDailyRewardVideoAd();
	}

	public void LikeDailyReward()
	{
		// The reward is only collected on the modal's next OnEnable.
		PlayerPrefs.SetString("dailyRewardLike", "clicked");
		PlayerPrefs.Save();
		Utils.OpenUrl("http://social.example/like");
	}
}
