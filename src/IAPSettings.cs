/// <summary>
/// Build settings of the in-app store: which store this build is deployed to.
/// </summary>
public class IAPSettings
{
    public static IAPSettings Instance = new IAPSettings();

    public IAPStoreManager.Stores DeployStore = IAPStoreManager.Stores.GoogleIOS;
}
