/*
 * Declares a MonoBehaviour with no fields, methods or Unity callbacks.
 */
using UnityEngine;

public class UIBlackMarketBuilding : MonoBehaviour
{
}
