using UnityEngine;

/// <summary>
/// The gold store's script: the list of packs and the pack details panel.
/// </summary>
public class UIStore : MonoBehaviour
{
	public UIStoreProducts products;
	public UIPanel productDetails;
}
