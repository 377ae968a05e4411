using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The queue of running tasks in the city view: one UIQueueTimer row per timer, created from
/// timerPrefab under the UIGrid of uiComponents.queueDisplay. A row removes itself when its timer
/// ends.
/// </summary>
public class UIQueue : MonoBehaviour
{
	/// <summary>
	/// Row template: UIQueueTimer with its UIProgressBar on the same root object.
	/// </summary>
	public UIQueueTimer timerPrefab;

	/// <summary>
	/// Shown while no research runs.
	/// </summary>
	public GameObject researchAvailable;

	private List<UIQueueTimer> m_Rows = new List<UIQueueTimer>();

	private UIGrid Grid
	{
		get { return GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>(); }
	}

	/// <summary>
	/// Adds a row for a running timer. A timer already shown, or a second timer of a single-slot
	/// type (train, research, ...), is not added again.
	/// </summary>
	public void DisplayTimer(QueueTimer timer)
	{
		if (timer == null || timer.TimeLeft <= 0 || IsDisplayed(timer))
		{
			return;
		}
		GameObject row = NGUITools.AddChild(Grid.gameObject, timerPrefab.gameObject);
		row.name = timer.TimeLeft.ToString();
		UIQueueTimer queueTimer = row.GetComponent<UIQueueTimer>();
		m_Rows.Add(queueTimer);
		queueTimer.SetVideoIndicator(VideoAdHandler.CanShowVideoAd());
		queueTimer.DisplayTimer(timer);
		if (timer is ResearchTimer)
		{
			NGUITools.SetActive(researchAvailable, false);
		}
		Grid.Reposition();
	}

	private bool IsDisplayed(QueueTimer timer)
	{
		bool isMultiSlot = timer is MarchTimer || timer is GatheringTimer || timer is StartRallyTimer;
		return m_Rows.Exists(row => row.QueueTimer == timer || (!isMultiSlot && row.QueueTimer != null && row.QueueTimer.GetType() == timer.GetType()));
	}

	/// <summary>
	/// Forgets the rows whose timer ended (they destroy themselves) and lays out the rest.
	/// </summary>
	public void CheckActiveProgressBars()
	{
		m_Rows.RemoveAll(row => row == null || row.QueueTimer == null || row.QueueTimer.TimeLeft <= 0);
		Grid.Reposition();
	}

	public void ClearQueue()
	{
		foreach (UIQueueTimer row in m_Rows)
		{
			if (row != null)
			{
				NGUITools.Destroy(row.gameObject);
			}
		}
		m_Rows.Clear();
	}

	/// <summary>
	/// Rebuilds the queue from the timers Game holds, after the game data was (re)loaded.
	/// </summary>
	public void ResetData()
	{
		ClearQueue();
		Game game = Game.Instance;
		DisplayTimer(game.UpgradeTimer);
		DisplayTimer(game.ResearchTimer);
		DisplayTimer(game.TrainTimer);
		DisplayTimer(game.HealTimer);
		DisplayTimer(game.UpgradeEquipmentTimer);
		DisplayTimer(game.DailyQuestTimer);
		DisplayTimer(game.AllianceQuestTimer);
		DisplayTimer(game.VipQuestTimer);
		game.MarchTimers.ForEach(DisplayTimer);
		game.GatheringTimers.ForEach(DisplayTimer);
		game.StartRallyTimers.ForEach(DisplayTimer);
		SetResearchAvailable();
	}

	public void SetResearchAvailable()
	{
		NGUITools.SetActive(researchAvailable, Game.Instance.ResearchTimer == null || Game.Instance.ResearchTimer.TimeLeft <= 0);
	}
}
