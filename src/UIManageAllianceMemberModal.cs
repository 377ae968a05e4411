/*
 * An empty MonoBehaviour that declares no fields, methods or Unity messages of its own.
 */
using UnityEngine;

public class UIManageAllianceMemberModal : MonoBehaviour
{
}
