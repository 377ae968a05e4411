/// <summary>
/// One push-notification preference: the server's setting id and whether it is switched on.
/// </summary>
public class PushSettingsItem
{
    public int ItemId;
    public bool IsOn;

    public string GetStringValue()
    {
        return IsOn ? "1" : "0";
    }
}
