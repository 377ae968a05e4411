/// <summary>
/// One text per store build: Google Play, OneStore, App Store, NAVER and Google Play Korea. An empty
/// entry means that store has none.
/// </summary>
public class OSSpecificString
{
    private string m_Android;
    private string m_OneStore;
    private string m_IOS;
    private string m_Naver;
    private string m_GoogleKoreea;

    public OSSpecificString(string android, string oneStore, string ios, string naver, string googleKoreea)
    {
        m_Android = android;
        m_OneStore = oneStore;
        m_IOS = ios;
        m_Naver = naver;
        m_GoogleKoreea = googleKoreea;
    }

    /// <summary>
    /// The text for the store this build is deployed to (IAPSettings.DeployStore); the GoogleIOS
    /// build uses the App Store text on iOS and the Google Play text elsewhere.
    /// </summary>
    public string ActiveStoreText
    {
        get
        {
            switch (IAPSettings.Instance.DeployStore)
            {
                case IAPStoreManager.Stores.OneStore:
                    return m_OneStore;
                case IAPStoreManager.Stores.NAVER:
                    return m_Naver;
                case IAPStoreManager.Stores.GoogleKoreea:
                    return m_GoogleKoreea;
            }
#if UNITY_IOS
            return m_IOS;
#else
            return m_Android;
#endif
        }
    }
}
