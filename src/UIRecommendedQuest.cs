/*
 * Animates an advisor figure and its speech bubble using HOTween sequences. After Start, the
 * advisor waits three seconds and pops in by scaling from zero past full size and back. When that
 * finishes, the bubble fades in, pulses and wobbles. HighlightQuest replays the bubble pulse many
 * more times, and callers switch a separate arrow on or off. Both bubble sequences skip the
 * rotation wobble when the localization is right-to-left.
 */
using UnityEngine;
using Holoville.HOTween;

public class UIRecommendedQuest : MonoBehaviour
{
    public GameObject advisor;
    public GameObject speechBubble;
    public GameObject arrow;


    /// <summary>
    /// HOTween is initialised in Awake so it is ready before Start builds the first sequence.
    /// </summary>
    void Awake()
    {
        HOTween.Init(true, true, true);
    }

    // Use this for initialization
    void Start()
    {
        StartAdvisorAnimation();
    }

    public void ShowQuestArrow()
    {
        NGUITools.SetActive(arrow, true);
    }

    public void DeactivateArrow()
    {
        NGUITools.SetActive(arrow, false);
    }

    public void StartAdvisorAnimation()
    {
        // OnComplete chains the speech bubble animation, so the bubble only starts once the
        // advisor has finished scaling.
        Sequence s = new Sequence(new SequenceParms()
            .Id("sequence_01").OnComplete(StartSpeechBubbleAnimation));

        s.AppendInterval(3.0f);
        // Scale snaps to zero in 0.1 s, overshoots to 1.1, undershoots to 0.8 and settles at 1, so
        // the sequence ends 3.7 s after Play.
        s.Append(HOTween.To(advisor.transform, 0.1f, "localScale", Vector3.zero,
            false, EaseType.Linear, 0));
        s.Append(HOTween.To(advisor.transform, 0.2f, "localScale", new Vector3(1.1f, 1.1f, 1.1f),
            false, EaseType.EaseInOutQuad, 0));
        s.Append(HOTween.To(advisor.transform, 0.2f, "localScale", new Vector3(0.8f, 0.8f, 0.8f),
            false, EaseType.EaseInOutQuad, 0));
        s.Append(HOTween.To(advisor.transform, 0.2f, "localScale", new Vector3(1f, 1f, 1f),
            false, EaseType.EaseInOutQuad, 0));

        s.Play();
    }

    /// <summary>
    /// Receives the TweenEvent from the advisor sequence's OnComplete, so the signature must keep
    /// this parameter.
    /// </summary>
    public void StartSpeechBubbleAnimation(TweenEvent data)
    {
        TweenAlpha.Begin(speechBubble, 0.5f, 1.0f);

        // Runs the whole pulse, wobble and pause twice from the start, then the sequence is
        // killed.
        Sequence s = new Sequence(new SequenceParms()
            .Loops(2, LoopType.Restart).AutoKill(true));

        // Each wobble step lasts 0.1 s, so the four rotation steps take 0.4 s and end back at zero
        // rotation.
        float bubbleRot = 0.1f;

        s.Append(HOTween.To(speechBubble.transform, 0.3f, "localScale", new Vector3(1.1f, 1.1f, 1.1f),
            false, EaseType.EaseInOutQuad, 0));
        s.Append(HOTween.To(speechBubble.transform, 0.3f, "localScale", Vector3.one,
            false, EaseType.EaseInOutQuad, 0));

        if (!I2.Loc.LocalizationManager.IsRight2Left)
        {
            s.Append(HOTween.To(speechBubble.transform, bubbleRot, "localRotation", new Vector3(0, 0, -1),
                false, EaseType.EaseInSine, 0)); // Left
            s.Append(HOTween.To(speechBubble.transform, bubbleRot, "localRotation", new Vector3(0, 0, 1),
                false, EaseType.EaseInSine, 0)); // Right
            s.Append(HOTween.To(speechBubble.transform, bubbleRot, "localRotation", new Vector3(0, 0, -1),
                false, EaseType.EaseInSine, 0)); // Left
            s.Append(HOTween.To(speechBubble.transform, bubbleRot, "localRotation", new Vector3(0, 0, 0),
                false, EaseType.EaseInSine, 0)); // Normal
        }

        // The 5 s pause makes each loop 6.0 s long, or 5.6 s when the wobble is skipped.
        s.AppendInterval(5.0f);


        s.Play();
    }

    public void HighlightQuest()
    {
        TweenAlpha.Begin(speechBubble, 0.5f, 1.0f);

        // Same animation as the bubble intro but with cubic easing and 50 loops, so it runs for
        // about five minutes.
        Sequence s = new Sequence(new SequenceParms()
            .Loops(50, LoopType.Restart).AutoKill(true));

        float bubbleRot = 0.1f;

        s.Append(HOTween.To(speechBubble.transform, 0.3f, "localScale", new Vector3(1.1f, 1.1f, 1.1f),
            false, EaseType.EaseInCubic, 0));
        s.Append(HOTween.To(speechBubble.transform, 0.3f, "localScale", Vector3.one,
            false, EaseType.EaseOutCubic, 0));

        if (!I2.Loc.LocalizationManager.IsRight2Left)
        {
            s.Append(HOTween.To(speechBubble.transform, bubbleRot, "localRotation", new Vector3(0, 0, -1),
                false, EaseType.EaseInSine, 0)); // Left
            s.Append(HOTween.To(speechBubble.transform, bubbleRot, "localRotation", new Vector3(0, 0, 1),
                false, EaseType.EaseInSine, 0)); // Right
            s.Append(HOTween.To(speechBubble.transform, bubbleRot, "localRotation", new Vector3(0, 0, -1),
                false, EaseType.EaseInSine, 0)); // Left
            s.Append(HOTween.To(speechBubble.transform, bubbleRot, "localRotation", new Vector3(0, 0, 0),
                false, EaseType.EaseInSine, 0)); // Normal
        }

        s.AppendInterval(5.0f);

        s.Play();
        

    }


}
