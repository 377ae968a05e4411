/// <summary>
/// A player whose chat lines are hidden (GameManager.blockedUsers).
/// </summary>
public class BlockedUser
{
	public string AllianceAcronym { get; private set; }
	public string Name { get; private set; }
	public int Id { get; private set; }

	public BlockedUser(string allianceAcronym, string name, int id)
	{
		AllianceAcronym = allianceAcronym;
		Name = name;
		Id = id;
	}
}
