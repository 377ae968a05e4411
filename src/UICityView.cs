using UnityEngine;

/// <summary>
/// The city view: its building tiles (each holding a UICityTile) and the building on each tile,
/// by the same index.
/// </summary>
public class UICityView : MonoBehaviour
{
	public GameObject[] tiles;
	public Building[] buildings = new Building[53];
}
