using SimpleJson;

/// <summary>
/// The game's requirement tables (Game.Requirements). Server JSON:
/// {"construction": ConstructionRequirements JSON, "research": ResearchRequirements JSON}.
/// </summary>
public class Requirements
{
	public ConstructionRequirements ConstructionRequirements { get; private set; }
	public ResearchRequirements ResearchRequirements { get; private set; }

	public Requirements(JSONNode json)
	{
		ConstructionRequirements = new ConstructionRequirements(json["construction"]);
		ResearchRequirements = new ResearchRequirements(json["research"]);
	}
}
