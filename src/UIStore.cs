using UnityEngine;

/// <summary>
/// The gold store's script: the list of packs and the pack details panel. Opening the store logs
/// the visit.
/// </summary>
public class UIStore : MonoBehaviour
{
	public UIStoreProducts products;
	public UIPanel productDetails;

	void OnEnable()
	{
		GameManager.Instance.LogEnterStore();
	}
}
