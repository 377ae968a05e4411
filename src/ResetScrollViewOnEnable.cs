using UnityEngine;
using System.Collections;

public class ResetScrollViewOnEnable : MonoBehaviour
{
    //The object is reset to position zero on x and y
    //It is usefull to reset the scrollview of an always active  popup
    public UIScrollView scrollView;
    public bool resetAtEndOfFrame= true;

    public void OnEnable()
    {
        if (!resetAtEndOfFrame)
        {
            ResetPos();
        }
        else
        {
            // Deferred to the end of the frame. The coroutine stops if the object is disabled
            // before then.
            StartCoroutine(IResetPos());
        }    
    }

    public void ResetPos()
    {
        if (scrollView != null)
            scrollView.ResetPosition();
    }
    IEnumerator IResetPos()
    {
        yield return new WaitForEndOfFrame();
        ResetPos();
    }
}
