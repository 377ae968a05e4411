/*
 * Declares a MonoBehaviour type whose body is empty, holding no state.
 */
using UnityEngine;

public class UIBoostsButton : MonoBehaviour
{
}
