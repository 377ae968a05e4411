/// <summary>
/// Where the Facebook connection of UIFacebookModal stands.
/// </summary>
public enum FacebookConnectionStatus
{
	Ready,
	Pending,
	Cancel,
	Failed,
	Succes
}
