using UnityEngine;

public class UIGooglePlayModal : MonoBehaviour
{
}
