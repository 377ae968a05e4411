/// <summary>
/// The city's resources, as Game.getResource takes them.
/// </summary>
public enum ResourceType
{
	Food = 1,
	Wood = 2,
	Stone = 3,
	Iron = 4,
	Silver = 5,
}
