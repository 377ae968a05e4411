using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Speed-up window for the timer the player pressed (timerPressed): lists the owned and buyable
/// speed-up items, and offers a rewarded video that speeds the timer up.
/// </summary>
public class UISpeedUpItems : UIScrollableUIItemsList
{
	public static QueueTimer timerPressed;

	public UILabel timerLabel;
	public UIButton videoAdButton;

	void OnEnable()
	{
		RefreshView();
	}

	public override IEnumerator IRefreshView()
	{
		yield return new WaitForEndOfFrame();
		if (timerPressed != null)
		{
			timerLabel.text = timerPressed.Description + " " + Utils.FormatTime(timerPressed.TimeLeft);
		}
		NGUITools.SetActive(videoAdButton.gameObject, timerPressed != null && VideoAdHandler.CanShowVideoAd());
		DisplayContent(Game.Instance.Items.GetMyAndStoreItems(ItemsHandler.ItemCategory.Speedup), false);
	}

	public void WatchVideoAd()
	{
		GameManager.Instance.WatchVideoAd(result =>
		{
			if (result == ShowResult.Finished)
			{
				GameManager.Instance.VideoAdSuccessView(timerPressed.GetStringType());
			}
		});
	}

	protected override void SetMyItem(Item item, UIItem uiItem)
	{
		item.SetItemForDisplay(uiItem, true);
	}

	protected override void SetStoreItem(Item item, UIItem uiItem)
	{
		item.SetItemForBuy(uiItem);
	}
}
