using System.Collections.Generic;
using UnityEngine;

public class UILanguageSelector : MonoBehaviour
{

    public UIGrid languageGrid;
    public GameObject languageButtonPrefab;

    void OnEnable()
    {
        foreach (KeyValuePair<string, string> language in GameManager.Instance.uiScripts.uiOptions.languageNameList)
        {
#if UNITY_ANDROID || UNITY_IOS
            var button = NGUITools.AddChild(languageGrid.gameObject, languageButtonPrefab);
            var widget = button.GetComponent<UIWidget>();
            var languageButton = button.GetComponent<UILanguageButton>();

            button.name = language.Key;
            languageButton.languageName.text = string.IsNullOrEmpty(I2.Loc.ScriptLocalization.Get(language.Key)) ? language.Value : I2.Loc.ScriptLocalization.Get(language.Key);
            languageButton.realLanguage = language.Key;            
            widget.leftAnchor.target = this.gameObject.transform;
            widget.leftAnchor.absolute = 0;
            widget.rightAnchor.target = this.gameObject.transform;
            widget.rightAnchor.absolute = 0;
            widget.ResetAnchors();
            widget.UpdateAnchors();
#else
            if (!language.Key.Equals("Japanese"))
            {
                var button = NGUITools.AddChild(languageGrid.gameObject, languageButtonPrefab);
                var widget = button.GetComponent<UIWidget>();
                var languageButton = button.GetComponent<UILanguageButton>();

                button.name = language.Key;
                languageButton.languageName.text = string.IsNullOrEmpty(I2.Loc.ScriptLocalization.Get(language.Key)) ? language.Value : I2.Loc.ScriptLocalization.Get(language.Key); 
                languageButton.realLanguage = language.Key;
                widget.leftAnchor.target = this.gameObject.transform;
                widget.leftAnchor.absolute = 0;
                widget.rightAnchor.target = this.gameObject.transform;
                widget.rightAnchor.absolute = 0;
                widget.ResetAnchors();
                widget.UpdateAnchors();
            }
#endif
        }
        languageGrid.Reposition();
    }

    void OnDisable()
    {
        if (!GameManager.isShuttingDown)
        {
            while (languageGrid.gameObject.transform.childCount > 0)
            {
                NGUITools.Destroy(languageGrid.gameObject.transform.GetChild(0).gameObject);
            }
        }
    }

}
