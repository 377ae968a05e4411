/// <summary>
/// Serializable atlas with separate HD and SD paths for UI animations.
/// </summary>
[System.Serializable]
public class UIGameAnimations : Atlas{
	
	public UIGameAnimations()
	{
        HD = "Atlases/UIAnimations/HD/UIAnimationsAtlas-HD";
        SD = "Atlases/UIAnimations/SD/UIAnimationsAtlas-SD";
	}
}
