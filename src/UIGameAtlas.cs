/// <summary>
/// Serializable atlas using the HD UI atlas path for both qualities.
/// </summary>
[System.Serializable]
public class UIGameAtlas : Atlas{

	public UIGameAtlas()
	{
		HD = "Atlases/UI/HD/UIAtlas-HD";
		SD = "Atlases/UI/HD/UIAtlas-HD";
	}
}
