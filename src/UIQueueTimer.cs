/*
 * Drives one row of the build and march queue. DisplayTimer takes the live timer that matches the
 * given timer's type from Game.Instance, sets the help, free speed-up and details flags, picks an
 * icon, wires the buttons and then starts UpdateTimer once a second. Each tick fetches the timer
 * again, chooses one of four button and colour states (free speed-up, help, video ad or plain
 * speed-up), renames the GameObject and repositions the grid when the state changes, and then
 * updates the bar and label. When the timer is gone or has run out, polling stops and the row is
 * destroyed or hidden. Any quest timer the row held is then cleared in Game.Instance.
 */
using System;
using UnityEngine;

public class UIQueueTimer : MonoBehaviour {
    /// <summary>
    /// Records which action button the latest UpdateTimer showed; the video-ad indicator may appear
    /// only while this is Default.
    /// </summary>
    private enum TimerState {
        Help,
        FreeSpeedUp,
        Default
    }

    /// <summary>
    /// Starts at Default, so the video indicator may appear on the first tick if the other
    /// conditions allow it.
    /// </summary>
    private TimerState queueTimerState = TimerState.Default;

    /// <summary>
    /// These three flags are set by the type branches in DisplayTimer and read on every UpdateTimer
    /// tick to choose the button state.
    /// </summary>
    private bool m_HasHelpRequest;
    private bool m_HasDetailsButton = true;
    private bool m_HasFreeSpeedUp;
    /// <summary>
    /// Holds the object taken from Game.Instance, which is not necessarily the argument given to
    /// DisplayTimer. It stays null if that argument matches none of the type checks, and the first
    /// tick then ends the row.
    /// </summary>
    private QueueTimer m_QueueTimer;

    public UIProgressBar progressBar;
    public UILabel progressBarLabel;
    public UILabel timerNameLabel;
    public UIButton freeSpeedUpButton;
    public UIButton requestHelpButton;
    public UIButton speedUpButton;
    public UIButton freeVideoAdButton;
    public UIButton detailsButton;
    public UISprite foregroundBar;
    public UISprite backgroundBar;
    public UISprite iconSprite;
    public GameObject leftProgressBarDecoration;
    /// <summary>
    /// Selects how a finished row goes away: when false, the progress bar object is destroyed and
    /// the queue checks its bars again; when true, the bar's parent is hidden and the UI goes back
    /// one window.
    /// </summary>
    public bool isDisplayOnly;

    public GameObject loader;

    public UIWidget videoAd;

    /// <summary>
    /// Set from outside through SetVideoIndicator. The other flag is derived from the timer type in
    /// DisplayTimer, and the video-ad state needs both to be true.
    /// </summary>
    private bool shouldShowVideoIndicator;
    private bool canShowVideoAdIndicator;

    /// <summary>
    /// Raised at the end of every tick that does not finish the timer, passing the current timer.
    /// </summary>
    public event Action<QueueTimer> QueueTick;

    public QueueTimer QueueTimer {
        get { return m_QueueTimer; }
    }

    /// <summary>
    /// A null timer stops polling and clears any quest timer held before.
    /// </summary>
    public void DisplayTimer(QueueTimer queueTimer) {
        if (queueTimer == null) {
            SetMissionsTimerToNull();
            m_QueueTimer = null;
            CancelInvoke("UpdateTimer");
            return;
        }
        // The label takes its text from the argument's Description before m_QueueTimer is replaced
        // below.
        timerNameLabel.text = queueTimer.Description;

        if (freeSpeedUpButton != null) {
            // A click runs the GameManager's free speed-up and then shows the loader, in that
            // order.
            EventDelegate.Add(freeSpeedUpButton.onClick, GameManager.Instance.UseFreeSpeedUp);
            EventDelegate.Add(freeSpeedUpButton.onClick, EnableLoader);
        }
        if (requestHelpButton != null) {
            EventDelegate.Add(requestHelpButton.onClick, RequestHelp);
        }
        if (speedUpButton != null) {
            // The button is turned back on at every call because the Rally and Gathering branches
            // below turn it off.
            speedUpButton.isEnabled = true;
            // The speed-up items window becomes the button's target; the click handler added
            // further down tells that window which timer to use.
            speedUpButton.GetComponent<UIWindowButton>().window = GameManager.Instance.uiWindows.speedUpItems;
        }
        if (freeVideoAdButton != null) {
            freeVideoAdButton.GetComponent<UIWindowButton>().window = GameManager.Instance.uiWindows.speedUpItems;
        }

        // Each type sets the flags it reads, so none is left from an earlier call. They start with
        // free speed-up off, help off and details on.
        if (queueTimer is TrainTroopsTimer) {
            m_HasFreeSpeedUp = false;
            m_HasDetailsButton = false;
            m_HasHelpRequest = false;
            // For timer kinds held in a single slot, the slot's current object takes the place of
            // the argument, and UpdateTimer reads the same slot again on every tick.
            m_QueueTimer = Game.Instance.TrainTimer;
            SetIconSprite("train_icon");
        }
        if (queueTimer is HealTroopsTimer) {
            m_HasFreeSpeedUp = false;
            m_HasHelpRequest = true;
            m_HasDetailsButton = false;
            m_QueueTimer = Game.Instance.HealTimer;
            SetIconSprite("heal_icon");
        }

        if (queueTimer is DailyQuestTimer) {
            m_HasFreeSpeedUp = false;
            m_HasHelpRequest = false;
            m_HasDetailsButton = false;
            m_QueueTimer = Game.Instance.DailyQuestTimer;
            SetIconSprite("quest_icon");
        }
        if (queueTimer is AllianceQuestTimer) {
            m_HasFreeSpeedUp = false;
            m_HasHelpRequest = false;
            m_HasDetailsButton = false;
            m_QueueTimer = Game.Instance.AllianceQuestTimer;
            SetIconSprite("quest_icon");
        }
        if (queueTimer is VipQuestTimer) {
            m_HasFreeSpeedUp = false;
            m_HasHelpRequest = false;
            m_HasDetailsButton = false;
            m_QueueTimer = Game.Instance.VipQuestTimer;
            SetIconSprite("quest_icon");
        }

        if (queueTimer is UpgradeBuildingTimer) {
            m_HasHelpRequest = true;
            m_HasFreeSpeedUp = true;
            m_HasDetailsButton = false;
            m_QueueTimer = Game.Instance.UpgradeTimer;
            SetIconSprite("construction_icon");
        }
        // If Find returns null, the cast yields null and reading MarchType throws.
        if (queueTimer is MarchTimer) {
            m_HasFreeSpeedUp = false;
            m_HasHelpRequest = false;
            m_HasDetailsButton = false;
            // Find compares references, so only the same object that is stored in MarchTimers is
            // matched.
            m_QueueTimer = Game.Instance.MarchTimers.Find(x => x == queueTimer);
            var marchTimer = m_QueueTimer as MarchTimer;
            // Scout and ScoutReturn share one icon, trade and returning trade share another, and
            // any March.Type without a case uses attack_icon.
            switch ((March.Type)marchTimer.MarchType) {
                case March.Type.Scout:
                case March.Type.ScoutReturn:
                    SetIconSprite("scout_icon");
                    break;
                case March.Type.Trade:
                case March.Type.ReturningTrade:
                    SetIconSprite("gather_icon");
                    break;
                case March.Type.Rally:
                    SetIconSprite("queue_rally_icon");
                    // Rally marches and gathering cannot be sped up, so the button is disabled
                    // here, not hidden. The next DisplayTimer enables it again.
                    speedUpButton.isEnabled = false;
                    break;
                case March.Type.Reinforce:
                case March.Type.ReturningReinforce:
                    SetIconSprite("queue_reinforce_icon");
                    break;
                default:
                    SetIconSprite("attack_icon");
                    break;
            }
        }
        if (queueTimer is ResearchTimer) {
            m_HasHelpRequest = true;
            m_HasDetailsButton = false;
            m_HasFreeSpeedUp = false;
            m_QueueTimer = Game.Instance.ResearchTimer;
            SetIconSprite("research_icon");
        }
        if (queueTimer is GatheringTimer) {
            m_HasFreeSpeedUp = false;
            m_HasHelpRequest = false;
            m_QueueTimer = Game.Instance.GatheringTimers.Find(x => x == queueTimer);
            speedUpButton.isEnabled = false;
            SetIconSprite("gather_icon");
        }
        if (queueTimer is StartRallyTimer) {
            m_HasFreeSpeedUp = false;
            m_HasHelpRequest = false;
            m_HasDetailsButton = true;
            // EventDelegate.Set replaces any click handlers already on the details button, so
            // OpenRallyDetails is its only handler.
            m_QueueTimer = Game.Instance.StartRallyTimers.Find(x => x == queueTimer);
            if (detailsButton != null) {
                EventDelegate.Set(detailsButton.onClick, OpenRallyDetails);
            }
            SetIconSprite("queue_rally_icon");
        }
        if (queueTimer is UpgradeHeroEquipmentTimer) {
            m_HasHelpRequest = true;
            m_HasFreeSpeedUp = false;
            m_HasDetailsButton = false;
            m_QueueTimer = Game.Instance.UpgradeEquipmentTimer;
            SetIconSprite("construction_icon");
        }

        if (speedUpButton != null) {
            // Both handlers read m_QueueTimer at click time, so a click hands over whichever timer
            // the latest tick holds.
            EventDelegate.Add(speedUpButton.GetComponent<UIButton>().onClick, SetTimerForSpeedupWindow);
        }
        if (freeVideoAdButton != null) {
            EventDelegate.Add(freeVideoAdButton.GetComponent<UIButton>().onClick, SetTimerForSpeedupWindow);
        }

        // Only these eight timer kinds may show the video-ad state; marches, gathering and rally
        // rows never do.
        canShowVideoAdIndicator = m_QueueTimer is UpgradeBuildingTimer || m_QueueTimer is UpgradeHeroEquipmentTimer || m_QueueTimer is TrainTroopsTimer || m_QueueTimer is ResearchTimer || m_QueueTimer is DailyQuestTimer || m_QueueTimer is AllianceQuestTimer || m_QueueTimer is VipQuestTimer || m_QueueTimer is HealTroopsTimer;

        // The first call comes after 0.001 seconds and then one follows every second, until
        // CancelInvoke stops it under the same method name.
        InvokeRepeating("UpdateTimer", 0.001f, 1f);
    }

    public void OpenRallyDetails() {
        // Casts m_QueueTimer to StartRallyTimer; this method is wired as a click handler only in
        // the StartRallyTimer branch.
        GameManager.Instance.uiScripts.uiRally.OpenRallyDetailsByID(((StartRallyTimer)m_QueueTimer).ActiveRally.ID, ((StartRallyTimer)m_QueueTimer).ActiveRally);
    }

    public void EnableLoader() {
        if (loader != null) {
            loader.SetActive(true);
        }
    }

    // Sets the icon sprite for certain actions
    private void SetIconSprite(string spriteName) {
        // Showing the icon also hides the left decoration. Without an icon sprite, neither of them
        // changes.
        if (iconSprite != null) {
            iconSprite.spriteName = spriteName;
            iconSprite.gameObject.SetActive(true);

            if (leftProgressBarDecoration != null) {
                leftProgressBarDecoration.SetActive(false);
            }
        }
    }

    public void SetVideoIndicator(bool isVisible) {
        shouldShowVideoIndicator = isVisible;
    }

    /// <summary>
    /// Takes the timer from Game.Instance again on each tick. If Game.Instance has cleared a slot
    /// or dropped the object from its list, m_QueueTimer becomes null here, the later type checks
    /// fail, and the row finishes below.
    /// </summary>
    public void UpdateTimer() {
        if (m_QueueTimer is HealTroopsTimer) {
            m_QueueTimer = Game.Instance.HealTimer;
        }
        if (m_QueueTimer is ResearchTimer) {
            m_QueueTimer = Game.Instance.ResearchTimer;
        }
        if (m_QueueTimer is TrainTroopsTimer) {
            m_QueueTimer = Game.Instance.TrainTimer;
        }
        if (m_QueueTimer is UpgradeBuildingTimer) {
            m_QueueTimer = Game.Instance.UpgradeTimer;
        }
        if (m_QueueTimer is DailyQuestTimer) {
            m_QueueTimer = Game.Instance.DailyQuestTimer;
        }
        if (m_QueueTimer is AllianceQuestTimer) {
            m_QueueTimer = Game.Instance.AllianceQuestTimer;
        }
        if (m_QueueTimer is VipQuestTimer) {
            m_QueueTimer = Game.Instance.VipQuestTimer;
        }
        if (m_QueueTimer is MarchTimer) {
            // While the object is still in the list, Find returns that same object; otherwise it
            // returns null.
            m_QueueTimer = Game.Instance.MarchTimers.Find(x => x == m_QueueTimer);
        }
        if (m_QueueTimer is GatheringTimer) {
            m_QueueTimer = Game.Instance.GatheringTimers.Find(x => x == m_QueueTimer);
        }
        if (m_QueueTimer is StartRallyTimer) {
            m_QueueTimer = Game.Instance.StartRallyTimers.Find(x => x == m_QueueTimer);
        }
        if (m_QueueTimer is UpgradeHeroEquipmentTimer) {
            m_QueueTimer = Game.Instance.UpgradeEquipmentTimer;
        }

        

        // A missing timer or one with TimeLeft at 0 or below ends the row: polling stops, the
        // completion sound plays, the row is removed, and the grid is repositioned.
        if (m_QueueTimer == null || m_QueueTimer.TimeLeft <= 0) {
            CancelInvoke("UpdateTimer");
            SoundManager.Instance.PlayTaskCompletionSound();
            if (!isDisplayOnly) {
                NGUITools.Destroy(progressBar.gameObject);
                GameManager.Instance.uiScripts.uiQueue.CheckActiveProgressBars();
            } else {
                NGUITools.SetActive(progressBar.transform.parent.gameObject, false);
                UIWindow.GoBack();
            }
            GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>().Reposition();

            // This runs after the row is removed. m_QueueTimer still holds the finished timer at
            // this point, so a quest timer's slot in Game.Instance is cleared.
            SetMissionsTimerToNull();

            return;
        }


        // The free speed-up window in minutes: the VIP level's FreeSpeedUp while VIP is active,
        // otherwise 5. With 5 the check below compares TimeLeft against 5*60 = 300.
        uint freeSpeedUpDelay = Game.Instance.VipState != null && Game.Instance.VipState.IsActive
            ? Game.VIPLevels[Game.Instance.VipState.Level].FreeSpeedUp
            : 5;
        // The order of the branches sets priority: free speed-up first, then help, then video ad,
        // then the default. Only UpgradeBuildingTimer sets m_HasFreeSpeedUp to true.
        if (m_QueueTimer.TimeLeft <= freeSpeedUpDelay*60 && m_HasFreeSpeedUp) {
            // Show free speed up
            foregroundBar.spriteName = "progress_bar_purple";
            backgroundBar.spriteName = "progress_bar_purple_bg";
            if (speedUpButton != null) {
                NGUITools.SetActive(speedUpButton.gameObject, false);
            }

            if (requestHelpButton != null) {
                NGUITools.SetActive(requestHelpButton.gameObject, false);
            }

            if (freeSpeedUpButton != null) {
                NGUITools.SetActive(freeSpeedUpButton.gameObject, true);
                queueTimerState = TimerState.FreeSpeedUp;
            }

            if (freeVideoAdButton != null) {
                NGUITools.SetActive(freeVideoAdButton.gameObject, false);
            }

            // The row is renamed and the grid repositioned only when the name actually changes, so
            // this does not run on every tick. A row named "0" is never renamed by these branches.
            if (name != "1" && name != "0") {
                name = "1";
                var grid = GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>();
                if (grid != null) {
                    grid.Reposition();
                }
            }
        } else if (m_HasHelpRequest && !m_QueueTimer.isHelpRequested() && Game.Instance.User.IsInAlliance) {
            foregroundBar.spriteName = "progress_bar_orange";
            backgroundBar.spriteName = "progress_bar_orange_bg";
            if (requestHelpButton != null) {
                NGUITools.SetActive(requestHelpButton.gameObject, true);
                requestHelpButton.isEnabled = true;
                queueTimerState = TimerState.Help;
            }
            if (freeSpeedUpButton != null) {
                NGUITools.SetActive(freeSpeedUpButton.gameObject, false);
            }
            if (speedUpButton != null) {
                NGUITools.SetActive(speedUpButton.gameObject, false);
            }
            if (name != "2" && name != "0") {
                name = "2";
                var grid = GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>();
                if (grid != null) {
                    grid.Reposition();
                }
            }
        } else if (m_QueueTimer.TimeLeft < Game.Instance.VideoAdsMinTimer && VideoAdHandler.CanShowVideoAd() && canShowVideoAdIndicator && shouldShowVideoIndicator) {
            foregroundBar.spriteName = "progress_bar_cool_blue";

            if (speedUpButton != null) {
                NGUITools.SetActive(speedUpButton.gameObject, false);
            }

            if (requestHelpButton != null) {
                NGUITools.SetActive(requestHelpButton.gameObject, false);
            }

            if (freeSpeedUpButton != null) {
                NGUITools.SetActive(freeSpeedUpButton.gameObject, false);
                // queueTimerState is updated only when the free speed-up button exists.
                queueTimerState = TimerState.Default;
            }

            if (freeVideoAdButton != null) {
                NGUITools.SetActive(freeVideoAdButton.gameObject, true);
            }

            if (name != "1" && name != "0") {
                name = "1";
                var grid = GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>();
                if (grid != null) {
                    grid.Reposition();
                }
            }
        } else {
            foregroundBar.spriteName = "progress_bar_blue";
            backgroundBar.spriteName = "progress_bar_blue_bg";
            if (freeSpeedUpButton != null) {
                NGUITools.SetActive(freeSpeedUpButton.gameObject, false);
            }
            if (requestHelpButton != null) {
                NGUITools.SetActive(requestHelpButton.gameObject, false);
            }
            if (speedUpButton != null) {
                NGUITools.SetActive(speedUpButton.gameObject, true);
                queueTimerState = TimerState.Default;
            }

            if (freeVideoAdButton != null) {
                NGUITools.SetActive(freeVideoAdButton.gameObject, false);
            }

            // Leaving the "1" or "2" state renames the row to its remaining time, so a TimeLeft of
            // 754 gives the name "754", and the grid is repositioned.
            if (name == "2" || name == "1") {
                if (name != "0") {
                    name = m_QueueTimer.TimeLeft.ToString();
                    UIGrid grid = GameManager.Instance.uiComponents.queueDisplay.GetComponent<UIGrid>();
                    if (grid != null) {
                        grid.Reposition();
                    }
                }
            }
        }

        // Only StartRallyTimer rows show the details button, and it takes the place of the
        // speed-up button.
        if (m_QueueTimer is StartRallyTimer && detailsButton != null) {
            if (m_HasDetailsButton) {
                NGUITools.SetActive(speedUpButton.gameObject, false);
                NGUITools.SetActive(detailsButton.gameObject, true);
            } else {
                NGUITools.SetActive(detailsButton.gameObject, false);
            }
        }

        // The bar shows the fraction that has elapsed. With TimeLeft 30 and RealTime 120 the value
        // is 1 − 30/120 = 0.75; the float cast keeps the division from being an integer one.
        float value = 1 - ((float)m_QueueTimer.TimeLeft) / m_QueueTimer.RealTime;
        progressBar.value = value;
        progressBarLabel.text = Utils.FormatTime(m_QueueTimer.TimeLeft);

        if (QueueTick != null) {
            QueueTick(m_QueueTimer);
        }

        if (videoAd != null) {
            // The video indicator shows only in the Default state. When it is visible, the label's
            // right anchor moves from -22 to -60 to make room for it.
            bool isVisible = shouldShowVideoIndicator && queueTimerState == TimerState.Default && VideoAdHandler.CanShowVideoAd();
            NGUITools.SetActive(videoAd.gameObject, isVisible);

            progressBarLabel.rightAnchor.absolute = isVisible ? -60 : -22;
        }
    }

    public void SetTimerForSpeedupWindow() {
        // The timer is handed over through a static field, so the speed-up window uses the row
        // that was clicked last.
        UISpeedUpItems.timerPressed = m_QueueTimer;
    }

    public void RequestHelp() {
        GameManager.Instance.RequestHelp(m_QueueTimer);
    }

    /// <summary>
    /// Only the three quest slots in Game.Instance are cleared; other timer kinds are left in
    /// place.
    /// </summary>
    private void SetMissionsTimerToNull() {
        if (m_QueueTimer == null) {
            return;
        }
        if (m_QueueTimer is AllianceQuestTimer) {
            Game.Instance.AllianceQuestTimer = null;
        }
        if (m_QueueTimer is DailyQuestTimer) {
            Game.Instance.DailyQuestTimer = null;
        }
        if (m_QueueTimer is VipQuestTimer) {
            Game.Instance.VipQuestTimer = null;
        }
    }

    /// <summary>
    /// Destroying the row also clears its quest timer slot in Game.Instance.
    /// </summary>
    void OnDestroy() {
        SetMissionsTimerToNull();
    }
}
