using UnityEngine;

/// <summary>
/// Shows the kingdom and coordinates the map just jumped to, for a few seconds.
/// </summary>
public class UICoordinatesNotification : MonoBehaviour
{
	public UILabel coordinatesLabel;
	public float displayTime = 2f;

	public void ShowCoordinatesNotification(string kingdom, string x, string y)
	{
		coordinatesLabel.text = "K:" + kingdom + " X:" + x + " Y:" + y;
		NGUITools.SetActive(gameObject, true);
		CancelInvoke("Hide");
		Invoke("Hide", displayTime);
	}

	public void Hide()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
