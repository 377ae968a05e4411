using SimpleJson;
using UnityEngine;

/// <summary>
/// The secret gift chest of the city: shows the next gift ({itemId, amount}) and collects it when
/// clicked; hidden while there is no gift.
/// </summary>
public class UISecretGift : MonoBehaviour
{
	public UISprite rewardIcon;
	public UILabel rewardLabel;

	public Item RewardItem { get; private set; }

	public void Set(JSONNode secretGift)
	{
		object itemId;
		RewardItem = secretGift != null && secretGift.TryGetValue("itemId", out itemId) ? Game.Instance.Items.GetItem(ConvertJson.ToString(itemId)) : null;
		NGUITools.SetActive(gameObject, RewardItem != null);
		if (RewardItem != null)
		{
			rewardIcon.spriteName = RewardItem.GetIconSpriteName();
			rewardLabel.text = ConvertJson.ToInt32(secretGift["amount"]) + " x " + RewardItem.GetTitle();
		}
	}

	void OnClick()
	{
		GameManager.Instance.CollectSecretGift();
	}
}
