/*
 * A Unity component type with an empty body and no behaviour.
 */
using UnityEngine;

public class UIGameEventLeaderboardPrizes : MonoBehaviour
{
}
