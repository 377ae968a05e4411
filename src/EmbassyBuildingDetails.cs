/// <summary>
/// Reinforcement details of a target's embassy, kept by UISelectMarchTroops.
/// </summary>
public class EmbassyBuildingDetails
{
}
