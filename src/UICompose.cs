using UnityEngine;

public class UICompose : MonoBehaviour
{
}
