/*
 * On click, maps the resource type chosen in the inspector onto the selected reward type of the
 * shared resources amount panel. None leaves the selection unchanged.
 */
using UnityEngine;

public class SetResourcesItemsResourceType : MonoBehaviour
{
    public enum ResourceType
    {
        None = 0,
        Food = 1,
        Iron = 2,
        Silver = 3,
        Stone = 4,
        Wood = 5,
    }

    public  ResourceType resourceType;

    public void OnClick()
    {
        UIResourcesItemsAmount ria = GameManager.Instance.uiScripts.uiResourcesAmount;
        switch(resourceType)
        {
            case ResourceType.Food:
                ria.SelectedResource =  REWARD_TYPE.FOOD;
                break;
            case ResourceType.Iron:
                // Iron corresponds to the FE reward type.
                ria.SelectedResource = REWARD_TYPE.FE;
                break;
            case ResourceType.Silver:
                ria.SelectedResource = REWARD_TYPE.SILVER;
                break;
            case ResourceType.Stone:
                ria.SelectedResource = REWARD_TYPE.STONE;
                break;
            case ResourceType.Wood:
                ria.SelectedResource = REWARD_TYPE.WOOD;
                break;
            default:
                break;
        }
    }
}
