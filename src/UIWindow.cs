using System.Collections.Generic;

/// <summary>
/// Window stack over the panels of GameManager.uiWindows. Showing a window makes it current and
/// keeps the one before it for GoBack; with hidePrevious false the new window opens over the old
/// one (overlays), otherwise the old one is hidden until GoBack shows it again.
/// </summary>
public static class UIWindow
{
	private static List<UIPanel> mHistory = new List<UIPanel>();

	public static UIPanel current;

	public static void Show(UIPanel window, bool hidePrevious)
	{
		if (window == null || window == current)
		{
			return;
		}
		// Windows destroyed meanwhile (a new scene) drop out of the stack.
		mHistory.RemoveAll(panel => panel == null || panel == window);
		if (current != null)
		{
			mHistory.Add(current);
			if (hidePrevious)
			{
				NGUITools.SetActive(current.gameObject, false);
			}
		}
		current = window;
		NGUITools.SetActive(window.gameObject, true);
	}

	/// <summary>
	/// Hides every window of the stack and every modal, forgets the stack, then shows the given
	/// window (none when null), leaving a clean screen.
	/// </summary>
	public static void ShowClean(UIPanel window = null, bool hidePrevious = true)
	{
		if (current != null)
		{
			mHistory.Add(current);
		}
		foreach (UIPanel panel in mHistory)
		{
			if (panel != null && panel != window)
			{
				NGUITools.SetActive(panel.gameObject, false);
			}
		}
		mHistory.Clear();
		current = null;
		if (UIModal.Instance != null)
		{
			UIModal.Instance.HideAll();
		}
		Show(window, hidePrevious);
	}

	/// <summary>
	/// Hides the current window and shows again the one that was open before it.
	/// </summary>
	public static void GoBack()
	{
		if (current != null)
		{
			NGUITools.SetActive(current.gameObject, false);
		}
		current = null;
		mHistory.RemoveAll(panel => panel == null);
		if (mHistory.Count > 0)
		{
			current = mHistory[mHistory.Count - 1];
			mHistory.RemoveAt(mHistory.Count - 1);
			NGUITools.SetActive(current.gameObject, true);
		}
	}

	public static void Hide(UIPanel window)
	{
		if (window == current)
		{
			GoBack();
			return;
		}
		mHistory.Remove(window);
		if (window != null)
		{
			NGUITools.SetActive(window.gameObject, false);
		}
	}
}
