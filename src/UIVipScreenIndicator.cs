/*
 * Declares nothing beyond MonoBehaviour, so it holds no state and runs no code.
 */
using UnityEngine;

public class UIVipScreenIndicator : MonoBehaviour
{
}
