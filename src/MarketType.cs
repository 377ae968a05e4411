/// <summary>
/// Three market kinds; Normal, the first member, is the default value 0.
/// </summary>
public enum MarketType
{
    Normal,
    Alliance,
    Black
}
