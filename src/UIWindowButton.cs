using UnityEngine;

/// <summary>
/// Button that opens a window of the window stack when clicked.
/// </summary>
public class UIWindowButton : MonoBehaviour
{
	public UIPanel window;

	void OnClick()
	{
		UIWindow.Show(window, true);
	}
}
