using UnityEngine;

/// <summary>
/// The resource items window: the resource picked with its tab buttons, and the player's amount of
/// it.
/// </summary>
public class UIResourcesItemsAmount : MonoBehaviour
{
	public UILabel amountLabel;

	public REWARD_TYPE SelectedResource
	{
		set
		{
			amountLabel.text = Utils.FormatNumber(Game.Instance.getResource(GetResourceType(value)).Amount);
		}
	}

	private static ResourceType GetResourceType(REWARD_TYPE rewardType)
	{
		switch (rewardType)
		{
			case REWARD_TYPE.FE:
				return ResourceType.Iron;
			case REWARD_TYPE.SILVER:
				return ResourceType.Silver;
			case REWARD_TYPE.STONE:
				return ResourceType.Stone;
			case REWARD_TYPE.WOOD:
				return ResourceType.Wood;
		}
		return ResourceType.Food;
	}
}
