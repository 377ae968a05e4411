/*
 * Switches the game language when clicked, if the localization has that language. A switch into or
 * out of a right-to-left language reloads the start scene; any other switch unloads the bundles
 * and starts the game again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UILanguageButton : MonoBehaviour 
{
	public UILabel languageName;
	public string realLanguage;

	void OnClick()
	{
	    var wasRightToLeft = I2.Loc.LocalizationManager.IsRight2Left;

	    //Update the texts if the new language has the keys that they need
		if(I2.Loc.LocalizationManager.HasLanguage(realLanguage))
		{
			I2.Loc.LocalizationManager.CurrentLanguage = realLanguage;

		    var isRightToLeft = I2.Loc.LocalizationManager.IsRTL(I2.Loc.LocalizationManager.GetLanguageCode(realLanguage));

		    UIWindow.ShowClean();

            if (isRightToLeft || wasRightToLeft)
		    {
                SceneManager.LoadScene("Start Scene");
            }
		    else
		    {
                BundleManager.Instance.UnloadBundles();
                GameManager.Instance.InitGame();
			}
		}
	}
}
