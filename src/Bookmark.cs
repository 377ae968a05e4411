/// <summary>
/// A saved map position. Server JSON: {"avatar": int, "coordinates": int, "name": string, "slot": int}.
/// </summary>
public class Bookmark
{
	public int Avatar { get; private set; }
	public int Coordinates { get; private set; }
	public string Name { get; private set; }
	public int Slot { get; private set; }

	public Bookmark(int avatar, int coordinates, string name, int slot)
	{
		Avatar = avatar;
		Coordinates = coordinates;
		Name = name;
		Slot = slot;
	}

	public Bookmark(SimpleJson.JSONNode json)
		: this(ConvertJson.ToInt32(json["avatar"]), ConvertJson.ToInt32(json["coordinates"]), ConvertJson.ToString(json["name"]), ConvertJson.ToInt32(json["slot"]))
	{
	}
}
