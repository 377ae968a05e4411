// Stand-in for NGUI's UIFont: a bitmap font asset that labels refer to.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
