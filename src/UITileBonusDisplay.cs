/*
 * Declares no fields or methods, so the component runs no code.
 */
using UnityEngine;

public class UITileBonusDisplay : MonoBehaviour
{
}
