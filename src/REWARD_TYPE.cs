/// <summary>
/// Resource kinds as rewards and resource items name them; iron is FE.
/// </summary>
public enum REWARD_TYPE
{
	FOOD,
	WOOD,
	STONE,
	FE,
	SILVER,
}
