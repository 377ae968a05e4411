using SimpleJson;

/// <summary>
/// A Facebook friend as the Graph API answers "{id}/?fields=name,picture":
/// {"id": string, "name": string, "picture": {"data": {"url": string}}}.
/// </summary>
public class FBUser
{
	public string UserName { get; private set; }
	public string UserPictureURL { get; private set; }

	public FBUser(JSONNode json)
	{
		UserName = ConvertJson.ToString(json["name"]);
		UserPictureURL = ConvertJson.ToString(json["picture"]["data"]["url"]);
	}
}
