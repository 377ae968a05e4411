/*
 * Shows a preview of a pressed inbox or system message, driven by repeated SetForce calls carrying
 * the press force. Within one gesture the press fraction can only move the state forward, from
 * hover to start preview to preview to pushed. Reaching pushed vibrates the device, hides the
 * popup and hands the item to clickHandler. Hide and Click reset visibility, so the next SetForce
 * starts a new gesture.
 */
using UnityEngine;

public class PressurePopup : MonoBehaviour
{
    [SerializeField] public GameObject PreviewBg;
    [SerializeField] public GameObject parentGridMessages;
    [SerializeField] public UIConversationMessage previewMessage;
    
    public System.Action<GameObject> clickHandler;

    private UIWidget thisWidget;
    
    private PressState popupPressState;
    private bool isVisible = false;

    private float pressureOffset = 0;

    /// <summary>
    /// These are thresholds on force divided by maxForce: below 0.2 is hover, below 0.5 is start
    /// preview, below 0.98 is preview, and anything higher is pushed.
    /// </summary>
    private const float startPreviewPressure = .2f;
    private const float previewPressure = .5f;
    private const float pushedPressure = .98f;

    private void Awake()
    {
        if (thisWidget == null)
        {
            thisWidget = GetComponent<UIWidget>();
        }

        Hide();
    }

    public void Hide()
    {
        if(thisWidget == null)
        {
            thisWidget = GetComponent<UIWidget>();
        }

        thisWidget.alpha = 0;
        gameObject.SetActive(false);
        PreviewBg.gameObject.SetActive(false);
        PreviewBg.transform.localScale = Vector3.one;
        isVisible = false;
    }

    /// <summary>
    /// clickHandler must be assigned before a press reaches pushed, since it is called directly
    /// here.
    /// </summary>
    public void Click(GameObject popedItem)
    {
        thisWidget.alpha = 1;
        gameObject.SetActive(false);
        PreviewBg.SetActive(false);
        PreviewBg.transform.localScale = Vector3.one;
        clickHandler(popedItem);
        isVisible = false;
    }

    public void ResetHighlightColor(Color toColor)
    {
        foreach (Transform message in parentGridMessages.transform)
        {
            message.GetComponent<UIButton>().defaultColor = toColor;
        }
    }

    public void SetForce(float force, float maxForce, GameObject popedItem)
    {
        if (thisWidget == null)
        {
            thisWidget = GetComponent<UIWidget>();
        }

        // The first call of a gesture resets the state, greys every message button and highlights
        // the pressed one in white.
        if (!isVisible)
        {
            popupPressState = PressState.None;
            isVisible = true;

            ResetHighlightColor(Color.gray);
            popedItem.GetComponent<UIButton>().defaultColor = Color.white;
        }

        // Example: force 3 with maxForce 5 gives 0.6, which raises the state to Preview.
        float pressPercent = force/maxForce;

        // Each branch only raises the state, so easing off later in the gesture never lowers it.
        if (pressPercent < startPreviewPressure)
        {
            if (popupPressState < PressState.Hover)
            {
                popupPressState = PressState.Hover;
            }
        }
        else if (pressPercent < previewPressure)
        {
            if (popupPressState < PressState.StartPreview)
            {
                popupPressState = PressState.StartPreview;
            }
        }
        else if (pressPercent < pushedPressure)
        {
            if (popupPressState < PressState.Preview)
            {
                popupPressState = PressState.Preview;
                // The message, popup and background are set up and shown once, on entering
                // Preview, not on every call.
                SetUpMessage(popedItem);
                gameObject.SetActive(true);
                PreviewBg.SetActive(true);
            }
        }
        else
        {
            if (popupPressState < PressState.Pushed)
            {
                popupPressState = PressState.Pushed;

                PreviewBg.transform.localScale = Vector3.one;
            }
        }

        switch (popupPressState)
        {
            case PressState.Hover:
                break;

            case PressState.StartPreview:
                // Clamped to at least 0.2, so easing off keeps the popup faintly visible; the
                // background scale grows from 1 toward 1.1 by the same fraction.
                pressPercent = System.Math.Max(startPreviewPressure, pressPercent);
                thisWidget.alpha = pressPercent;
                PreviewBg.transform.localScale = Vector3.one * Mathf.Lerp(1, 1.1f, pressPercent);
                break;

            case PressState.Preview:
                pressPercent = System.Math.Max(previewPressure, pressPercent);
                thisWidget.alpha = 1;
                break;

            case PressState.Pushed:
                pressPercent = Mathf.Max(pushedPressure, pressPercent);
                Handheld.Vibrate();
                Click(popedItem);
                break;
        }
    }

    /// <summary>
    /// Builds the preview from an inbox message's visible labels, or otherwise from a system
    /// message's active message; the item must carry one of these two components.
    /// </summary>
    private void SetUpMessage(GameObject popedItem)
    {
        UIInboxMessage inboxMsg = popedItem.GetComponent<UIInboxMessage>();
        if(inboxMsg != null)
        {
            previewMessage.Set(new Message(inboxMsg.sender.text, inboxMsg.body.text, inboxMsg.date.text, -1, -1), false);
        }
        else
        {
            UISystemMessage sysMsg = popedItem.GetComponent<UISystemMessage>();
            previewMessage.Set(new Message(sysMsg.sender.text, sysMsg.ActiveMessage.Body, sysMsg.ActiveMessage.Timestamp, -1, -1), false);
        }
    }

    private enum PressState
    {
        None,
        Hover,
        StartPreview,
        Preview,
        Pushed
    }
}
