using UnityEngine;

public class UIHeroEquipmentWindow : MonoBehaviour
{
}
