/*
 * Drives the kingdom view's top menu. A fullscreen toggle fades or instantly hides the main UI and
 * the background. Other buttons centre the kingdom grid on landmarks, the war zone, the KvK wonder
 * or the castle, and each shows a coordinates notice. The fields isMainUiVisible and
 * isAnimatingFade are shared state: the toggles flip visibility at once, and the tween callback
 * ToggleGameObjects later switches the faded objects on or off to match. Every visibility change
 * also moves the window holder's bottom anchor between its captured value and zero.
 */
using System.Linq;
using UnityEngine;

public class UIKingdomViewTopMenu : MonoBehaviour
{
    //button objects / images, labels
    public GameObject backgroundHolder;

    public UISprite fullscreenButtonSprite;
    bool isMainUiVisible = true;
    bool isAnimatingFade = false;

    //coordinates notification
    public UICoordinatesNotification coordinatesNotification;
    /// <summary>
    /// Index of the next landmark to jump to; it cycles through Game.KingdomLandmarks and goes back
    /// to 0 on disable.
    /// </summary>
    private uint focusedLandmarkIndex;
    /// <summary>
    /// A value of -1 means "not yet captured"; Start then records the holder's bottom anchor so it
    /// can be restored after fullscreen sets it to 0.
    /// </summary>
    public float initialBottomWindowHolderRelative = -1f;

    public GameObject jumpToKvKButton;
    
    public void Start()
    {
        // Any inspector value other than -1 is kept as it is.
        if (initialBottomWindowHolderRelative == -1f)
        {
            initialBottomWindowHolderRelative = GameManager.Instance.uiWindows.windowHolder.bottomAnchor.relative;
        }
    }

    public void UpdateKvKButton()
    {
        var kvkEvent = Game.Instance.GameEvents.FirstOrDefault(x => x.GameEventType == GameEvent.EventType.KVKEvent);
        // The button is shown only while a KvK event is running.
        NGUITools.SetActive(jumpToKvKButton, kvkEvent != null);
    }

    public bool IsMainUiVisible
    {
        get
        {
            return isMainUiVisible;
        }
    }

    public bool IsAnimatingFade
    {
        get
        {
            return isAnimatingFade;
        }
    }

    //animated fade in / out
    public void ToggleFullScreenMode()
    {
        // A hidden UI has to be reactivated first, or the fade-in would not be seen.
        if (isMainUiVisible == false)
        {
            NGUITools.SetActive(GameManager.Instance.uiComponents.mainUi, true);
            NGUITools.SetActive(backgroundHolder, true);
        }

        isAnimatingFade = true;

        // Both tweens run for 0.3 seconds, towards alpha 0 when the UI is visible (fade out) and
        // towards alpha 1 when it is hidden (fade in).
        var mainUiTween = TweenAlpha.Begin(GameManager.Instance.uiComponents.mainUi, 0.3f, isMainUiVisible ? 0 : 1);
        var backgroundTween = TweenAlpha.Begin(backgroundHolder, 0.3f, isMainUiVisible ? 0 : 1);

        // Each tween calls ToggleGameObjects when it finishes, and that call acts on the tween's
        // own object.
        EventDelegate.Add(mainUiTween.onFinished, ToggleGameObjects);
        EventDelegate.Add(backgroundTween.onFinished, ToggleGameObjects);

        //modify images / labels accordingly
        fullscreenButtonSprite.spriteName = isMainUiVisible ? "fullscreen_off_button" : "fullscreen_on_button";

        // The flag flips before the tweens finish, so ToggleGameObjects later sees the new state:
        // false deactivates the faded objects, and true keeps them active.
        isMainUiVisible = !isMainUiVisible;

        ToggleWindowHolderBottomAnchor();
    }

    /// <summary>
    /// When the UI is visible, the captured relative bottom anchor is restored; in fullscreen the
    /// anchor is set to relative 0. Either way the anchors are then reset and updated.
    /// </summary>
    private void ToggleWindowHolderBottomAnchor()
    {
        if (GameManager.Instance.uiWindows.windowHolder != null)
        {
            if (isMainUiVisible == true)
            {

                Debug.LogWarning("--" + initialBottomWindowHolderRelative);
                GameManager.Instance.uiWindows.windowHolder.bottomAnchor.relative = initialBottomWindowHolderRelative;
                GameManager.Instance.uiWindows.windowHolder.ResetAndUpdateAnchors();
            }
            else
            {
                GameManager.Instance.uiWindows.windowHolder.bottomAnchor.relative = 0;
                GameManager.Instance.uiWindows.windowHolder.ResetAndUpdateAnchors();
            }
        }
    }

    public void JumpToLandmark()
    {
        UIModal.Instance.HideAll();

        // Wraps back to the first landmark after the last one: with three landmarks, presses use
        // indices 0, 1 and 2, and the fourth press uses 0 again.
        if (this.focusedLandmarkIndex == Game.KingdomLandmarks.Length)
        {
            this.focusedLandmarkIndex = 0;
        }

        var focusedLandmark = Game.KingdomLandmarks[this.focusedLandmarkIndex];
        var landmarkCoords = focusedLandmark.DisplayCoordinates;
        KingdomGridHandler.Instance.CenterGridPosition((int)landmarkCoords.x, (int)landmarkCoords.y,
            Game.Instance.User.DisplayKingdomId);
        coordinatesNotification.ShowCoordinatesNotification(Game.Instance.User.DisplayKingdomId.ToString(), landmarkCoords.x.ToString(), landmarkCoords.y.ToString());

        this.focusedLandmarkIndex++;
    }

    public void JumpToWarZone()
    {
        UIModal.Instance.HideAll();

        // The displayed kingdom is turned into a real kingdom id before the war zone's grid centre
        // is looked up.
        var currentKingdom = Game.Instance.Kingdoms.GetRealKingdomId(Game.Instance.User.MyOrOriginalDisplayKingdom);
        var warZoneCoords = WarZone.GetCenterGridCoordinates(currentKingdom);
        KingdomGridHandler.Instance.CenterGridPosition(warZoneCoords);
        var warZoneDisplayCoords = WarZone.GetCenterDisplayCoordinates();
        coordinatesNotification.ShowCoordinatesNotification(Game.Instance.User.MyOrOriginalDisplayKingdom.ToString(), warZoneDisplayCoords.x.ToString(), warZoneDisplayCoords.y.ToString());
    }

    public void JumpToKvkWonder()
    {
        UIModal.Instance.HideAll();

        var kvkEvent = Game.Instance.GameEvents.FirstOrDefault(x => x.GameEventType == GameEvent.EventType.KVKEvent);
        // With no KvK event running, the press only closes the modals.
        if (kvkEvent == null)
        {
            return;
        }

        var enemyKingdomId = (kvkEvent as KvKGameEvent).OtherKingdom;
        var kvkWonderCoords = WarZone.GetCenterGridCoordinates(enemyKingdomId);
        KingdomGridHandler.Instance.CenterGridPosition(kvkWonderCoords);
        var warZoneDisplayCoords = WarZone.GetCenterDisplayCoordinates();
        // The notice shows the enemy's display kingdom id together with the war zone's display
        // centre.
        coordinatesNotification.ShowCoordinatesNotification(Game.Instance.Kingdoms.GetDisplayKingdomId(enemyKingdomId).ToString(), warZoneDisplayCoords.x.ToString(), warZoneDisplayCoords.y.ToString());
    }

    /// <summary>
    /// Makes the same state change as ToggleFullScreenMode, but without tweens: alpha is set
    /// directly, active state follows the new flag, and isAnimatingFade is left unchanged.
    /// </summary>
    public void InstantToggleFullScreen()
    {
        if (isMainUiVisible == false)
        {
            NGUITools.SetActive(GameManager.Instance.uiComponents.mainUi, true);
            NGUITools.SetActive(backgroundHolder, true);
        }

        GameManager.Instance.uiComponents.mainUi.GetComponent<UIRect>().alpha = isMainUiVisible ? 0 : 1;
        backgroundHolder.GetComponent<UIRect>().alpha = isMainUiVisible ? 0 : 1;

        //modify images / labels accordingly
        fullscreenButtonSprite.spriteName = isMainUiVisible ? "fullscreen_off_button" : "fullscreen_on_button";

        isMainUiVisible = !isMainUiVisible;

        NGUITools.SetActive(GameManager.Instance.uiComponents.mainUi, isMainUiVisible);
        NGUITools.SetActive(backgroundHolder, isMainUiVisible);

        ToggleWindowHolderBottomAnchor();
    }

    /// <summary>
    /// UITweener.current is the tween that just finished. The flag is cleared when the first of the
    /// two tweens finishes.
    /// </summary>
    public void ToggleGameObjects()
    {
        isAnimatingFade = false;
        var tweener = UITweener.current;
        var gameObject = tweener.gameObject;
        NGUITools.SetActive(gameObject, isMainUiVisible);
    }

    public void CenterOnCastle()
    {
        // The grid is centred on the castle's grid position, but the notice shows its display
        // coordinates.
        KingdomGridHandler.Instance.CenterGridPosition(new Vector2(Game.Instance.User.X, Game.Instance.User.Y));
        coordinatesNotification.ShowCoordinatesNotification(Game.Instance.User.DisplayKingdomId.ToString(), Game.Instance.User.DisplayCoordinates.x.ToString(), Game.Instance.User.DisplayCoordinates.y.ToString());
    }

    public void OnDisable()
    {
        // A fade cut short by disabling cannot leave the flag set, and the landmark cycle starts
        // again from the first landmark.
        isAnimatingFade = false;
        this.focusedLandmarkIndex = 0;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Pausing the app while in fullscreen brings the UI back at once, with no fade.
        if (pauseStatus == true && !isMainUiVisible)
        {
            InstantToggleFullScreen();
        }
    }

    public void OpenBookmarksWindow()
    {
        // Closes any open windows first, then opens the bookmarks window.
        UIWindow.ShowClean();
        UIWindow.ShowClean(GameManager.Instance.uiWindows.uiBookmarksWindow);
    }
}
