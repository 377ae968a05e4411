using UnityEngine;
using I2.Loc;
using SimpleJson;

public class UIUserAvatar : MonoBehaviour {
    public UISprite selectSprite;
    public UISprite avatarSprite;
    public User.AvatarType selectedAvatar;


	public void OnEnable() {
        
    }

    public void OnClick()
    {
        Debug.Log("OnClick");

        GameManager.Instance.ChangeUserAvatar((int)selectedAvatar, OnUpdateFinished);
    }

    /// <summary>
    /// When the avatar changes, both avatar views are refreshed. When it fails, a generic error is
    /// shown.
    /// </summary>
    public void OnUpdateFinished(bool succesful)
    {
        if (succesful)
        {
            // SendMessage reaches UIUserProfile.UpdateAvatars by name, so renaming that method
            // breaks this call with no compile error.
            GameManager.Instance.uiWindows.userProfile.gameObject.SendMessage("UpdateAvatars");
            GameManager.Instance.uiScripts.uiSelectUserAvatar.UpdateAvatars();
        }
        else
        {
            GameManager.Instance.ShowGeneralModal(ScriptLocalization.Error, string.Empty, ScriptLocalization.Error, true);
        }
    }
    
    public void SetSelected()
    {
        gameObject.GetComponent<UIWidget>().alpha = 1;
        selectSprite.gameObject.SetActive(true);
    }
    
    public void SetNotSelected()
    {
        gameObject.GetComponent<UIWidget>().alpha = 0.7f;
        selectSprite.gameObject.SetActive(false);
    }
}
