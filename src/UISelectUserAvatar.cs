using UnityEngine;

/// <summary>
/// The avatar picker: the UIUserAvatar tiles of grid, with the player's current avatar marked.
/// </summary>
public class UISelectUserAvatar : MonoBehaviour
{
	public UIGrid grid;

	void OnEnable()
	{
		UpdateAvatars();
	}

	public void UpdateAvatars()
	{
		foreach (UIUserAvatar avatar in grid.GetComponentsInChildren<UIUserAvatar>(true))
		{
			if (avatar.selectedAvatar == Game.Instance.User.Avatar)
			{
				avatar.SetSelected();
			}
			else
			{
				avatar.SetNotSelected();
			}
		}
	}
}
