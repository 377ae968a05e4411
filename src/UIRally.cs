using UnityEngine;

/// <summary>
/// The rally window; opening a rally's details selects it (Game.SelectedRally) and shows the
/// window with its owner and id.
/// </summary>
public class UIRally : MonoBehaviour
{
	public UILabel ownerLabel;
	public UILabel rallyIdLabel;

	public void OpenRallyDetailsByID(int rallyId, Rally rally)
	{
		Game.Instance.SelectedRally = rally;
		ownerLabel.text = rally.Owner.Name;
		rallyIdLabel.text = "#" + rallyId;
		UIWindow.Show(GameManager.Instance.uiWindows.rally, true);
	}
}
