/*
 * Holds the scene's atlas objects. On Awake it caps the frame rate at 60, publishes itself as
 * Instance, copies the inspector force flags into Atlas and swaps every atlas to its SD or HD
 * version. Its static helpers build Resources paths, putting SD or HD into a placeholder where the
 * art exists in both, and load them through LoadTexture.
 */
using UnityEngine;

public class TextureHandler : MonoBehaviour {

	public GameAtlas gameAtlas;
    public HeroEquipmentAtlas heroEquipmentAtlas;
	public UIGameAtlas uiAtlas;
	public UIGameAnimations uiAnimations;
	public KingdomMapAtlas kingdomMapAtlas;
	public KingdomMapAtlas2 kingdomMapAtlas2;
	public ResearchAtlas researchAtlas;
    public UrbanBuildingsAtlas urbanBuildingsAtlas;
    public RuralBuildingsAtlas ruralBuildingsAtlas;
	public bool forceHdAtStart;
    public bool forceSdAtStart;

    public static TextureHandler Instance;

	private void Awake () {
		Application.targetFrameRate = 60 ;
		Instance = this;
        // The flags are set before UpdateAtlases because each atlas reads them when choosing its
        // path.
        Atlas.forceHD = forceHdAtStart;
        Atlas.forceSD = forceSdAtStart;
		UpdateAtlases();
	}
	
	/// <summary>
	/// Every atlas field must be assigned in the inspector, since each one is called directly.
	/// </summary>
	private void UpdateAtlases()
	{
		gameAtlas.UpdateReferenceAtlas();
        heroEquipmentAtlas.UpdateReferenceAtlas();
		uiAtlas.UpdateReferenceAtlas();
		uiAnimations.UpdateReferenceAtlas();
        kingdomMapAtlas.UpdateReferenceAtlas();
        kingdomMapAtlas2.UpdateReferenceAtlas();
        researchAtlas.UpdateReferenceAtlas();
        urbanBuildingsAtlas.UpdateReferenceAtlas();
        ruralBuildingsAtlas.UpdateReferenceAtlas();
	}

    public static Texture2D GetWallsTexture(int level)
    {
        var atlasType = Atlas.GetAtlasType();
        // {Res} is replaced with SD or HD to match the current atlas quality.
        var path = "Textures/Compressable Textures/Walls/{Res}/walls_";

        if (atlasType == Atlas.AtlasType.SD)
        {
            path = path.Replace("{Res}", "SD");
        }
        else
        {
            path = path.Replace("{Res}", "HD");
        }

        // Walls use texture 1 to 6 in steps of five levels: below 5 gives 1, 5–9 gives 2, 10–14
        // gives 3, 15–19 gives 4, exactly 20 gives 5, and above 20 gives 6. For example, level 12
        // loads walls_3.
        if (level < 5)
        {
            path += "1";
        }
        else if (level >=5 && level < 10)
        {
            path += "2";
        }
        else if (level >= 10 && level < 15)
        {
            path += "3";
        }
        else if (level >= 15 && level < 20)
        {
            path += "4";
        }
        else if (level == 20)
        {
            path += "5";
        }
        else
        {
            path += "6";
        }

        return LoadTexture(path);
    }

    public static Texture2D GetBackgroundUrbanZone()
    {
        var path = "Textures/Compressable Textures/City Background/city_bg_urban";

        return LoadTexture(path);
    }

    public static Texture2D GetBackgroundRuralZone()
    {
        var path = "Textures/Compressable Textures/City Background/city_bg_rural";

        return LoadTexture(path);
    }

    public static Texture2D GetOnboardingChick()
    {
        var path = "Textures/Compressable Textures/Onboarding/{Res}/onboarding_chick";
        var res = Atlas.GetAtlasType();
        

        if (res == Atlas.AtlasType.SD)
        {
            path = path.Replace("{Res}", "SD");
        }
        else
        {
            path = path.Replace("{Res}", "HD");
        }

        return LoadTexture(path);
    }

    public static Texture2D GetAolLogo()
    {
        var path = "Textures/Compressable Textures/AolLogo/{Res}/aol_logo";
        var res = Atlas.GetAtlasType();
        
        if (res == Atlas.AtlasType.SD)
        {
            path = path.Replace("{Res}", "SD");
        }
        else
        {
            path = path.Replace("{Res}", "HD");
        }
        return LoadTexture(path);
    }

    public static Texture2D GetInviteFriends()
    {
        var path = "Textures/Compressable Textures/Collect Gold/invite_friends";
        
        return LoadTexture(path);
    }

    public static Texture2D GetGiftFriends()
    {
        var path = "Textures/Compressable Textures/Collect Gold/gift_friends";
        
        return LoadTexture(path);
    }

    public static Texture2D GetSplashScreen()
    {
        var path = "Textures/Splash Screen/splash_screen_mobile";
        
        return LoadTexture(path);
    }

    public static Texture2D GetSplashScreenKorea()
    {
        var path = "Textures/Splash Screen/Korea/splash_screen_korea";
        
        return LoadTexture(path);
    }

    /// <summary>
    /// Tries a Texture2D asset first, then decodes a TextAsset of image bytes at the same path, and
    /// returns null when neither exists.
    /// </summary>
    public static Texture2D LoadTexture(string path)
    {
        var texture = Resources.Load(path, typeof(Texture2D)) as Texture2D;

        if (texture != null)
        {
            return texture;
        }

        var atlasText = Resources.Load(path, typeof(TextAsset)) as TextAsset;

        if (atlasText != null)
        {
            var isJpg = System.IO.File.Exists("Assets/Resources/" + path + "IsJpg.txt");
            Texture2D texture2D;
            if (isJpg)
            {
                texture2D = new Texture2D(1, 1, TextureFormat.RGB24, false);
            }
            else 
            {
                texture2D = new Texture2D(1, 1, TextureFormat.RGB24, false);
            }

            // LoadImage resizes the 1x1 texture to the decoded image's size.
            texture2D.LoadImage(atlasText.bytes);

            return texture2D;
        }

        return null;
    }

}
