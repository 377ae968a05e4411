/*
 * Picks an SD or HD resource path for a UI atlas and loads that atlas into the Reference atlas's
 * replacement. Subclasses set both paths in their constructors, and the static force flags steer
 * the choice for every instance.
 */
using UnityEngine;

public class Atlas  {

	public enum AtlasType{
		SD,
		HD
	}

	public UIAtlas Reference;
    public static bool forceHD = false;
    public static bool forceSD;
	protected string HD = string.Empty;
	protected string SD = string.Empty;

    public static Atlas.AtlasType GetAtlasType()
    {		
        if (Atlas.forceHD)
		{
			return AtlasType.HD;
		}
		
		// Forcing HD wins over forcing SD; otherwise small screens, at most 850 tall and 500 wide,
		// get SD.
		if (Atlas.forceSD || Screen.height <= 850 && Screen.width <= 500)
		{
            return AtlasType.SD;
		}

        return AtlasType.HD;
    }

	public string GetAccordingQualityAtlas()
	{
		if (GetAtlasType() == AtlasType.SD && SD != null)
		{
			return SD;
		}

		return HD;		
	}
	
	public void UpdateReferenceAtlas ()
	{
		var atlasName = GetAccordingQualityAtlas();

		// Skips loading when there is no replacement or when the replacement already carries this
		// name.
		if (Reference.replacement != null && !Reference.replacement.name.Equals(atlasName))
		{		
		    var newReference = Resources.Load(atlasName, typeof(UIAtlas)) as UIAtlas;
		    if (newReference != null)
		    {
		        var material = newReference.spriteMaterial;
		        // A missing texture is rebuilt from a TextAsset of image bytes found at the same
		        // path.
		        if (material.mainTexture == null)
		        {
		            var atlasText = Resources.Load(atlasName, typeof(TextAsset)) as TextAsset;
		            if (atlasText != null)
		            {
		                Texture2D texture = new Texture2D(1, 1, TextureFormat.RGBA32, false);
		                texture.LoadImage(atlasText.bytes);
		                material.mainTexture = texture;
		            }
		        }

		        Reference.replacement = newReference;
		        newReference = null;
		    }
		    else
		    {
		        Debug.LogError( "XXXXX ---------- Atlas not found:" + atlasName );
		    }
		}

	}


}
