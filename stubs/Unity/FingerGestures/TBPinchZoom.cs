// Stand-in for the FingerGestures pinch-zoom component: no touch input here, so it holds nothing.
using UnityEngine;

public class TBPinchZoom : MonoBehaviour
{
}
