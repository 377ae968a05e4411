using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UIUnreadMessages : MonoBehaviour
{
    public UILabel unreadMessagesLabel;

    private GameObject unreadMessagesHolder;
    private int lastUnreadMessagesNumber;

    void Awake()
    {
        // HOTween has to be initialized before the pulse tween in OnUnreadMessagesUpdate is
        // created.
        HOTween.Init();
        unreadMessagesHolder = unreadMessagesLabel.gameObject.transform.parent.gameObject;
    }

    void OnEnable()
    {
        GameManager.UpdateUnreadMessages += OnUnreadMessagesUpdate;
    }

    void OnDisable()
    {
        GameManager.UpdateUnreadMessages -= OnUnreadMessagesUpdate;
    }

    private void OnUnreadMessagesUpdate(int unreadMessages)
    {
        if (unreadMessages > 0)
        {
            TweenAlpha.Begin(unreadMessagesHolder, 0.3f, 1);
            unreadMessagesLabel.text = unreadMessages.ToString();

            // The badge pulses only when the count goes up. It stays still when the count drops or
            // stays the same.
            if (lastUnreadMessagesNumber < unreadMessages)
            {
                // Four yoyo loops scale the badge relatively by 0.7 and back. Its scale is reset
                // to one at the end in case it drifted.
                HOTween.To(unreadMessagesHolder.transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(0.7f, 0.7f, 0f), true).Loops(4, LoopType.Yoyo).AutoKill(true).OnComplete(
                    delegate
                    {
                        unreadMessagesHolder.transform.localScale = Vector3.one;
                    }));
            }
        }
        else
        {
            TweenAlpha.Begin(unreadMessagesHolder, 0.3f, 0);
        }

        lastUnreadMessagesNumber = unreadMessages;
    }
}
