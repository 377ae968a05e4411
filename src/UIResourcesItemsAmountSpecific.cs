/*
 * An empty MonoBehaviour with no fields or methods, so it adds no behaviour when attached.
 */
using UnityEngine;

public class UIResourcesItemsAmountSpecific : MonoBehaviour
{
}
