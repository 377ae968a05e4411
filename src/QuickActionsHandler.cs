/// <summary>
/// Home-screen quick action the app was opened with: once the game is initialised, HandleShortcut
/// opens its window on a clean screen.
/// </summary>
public class QuickActionsHandler
{
	public static QuickActionsHandler Instance = new QuickActionsHandler();

	public UIPanel shortcut;

	public void HandleShortcut()
	{
		if (shortcut != null)
		{
			UIWindow.ShowClean(shortcut, true);
			shortcut = null;
		}
	}
}
