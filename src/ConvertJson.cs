using System;
using System.Globalization;
using SimpleJson;

/// <summary>
/// Reads values out of parsed JSON. Callers pass a JSONNode, an object from TryGetValue/GetValue
/// (a JSONNode or null) or a plain string; a missing or empty value reads as 0, false or "".
/// </summary>
public static class ConvertJson
{
    public static string ToString(object value)
    {
        if (value is JSONNode)
        {
            return ((JSONNode)value).Value;
        }
        return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    private static decimal ToNumber(object value)
    {
        decimal number;
        decimal.TryParse(ToString(value), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        return number;
    }

    public static int ToInt32(object value) { return (int)ToNumber(value); }

    public static uint ToUInt32(object value) { return (uint)ToNumber(value); }

    public static ulong To_UInt64(object value) { return (ulong)ToNumber(value); }

    public static ushort ToUInt16(object value) { return (ushort)ToNumber(value); }

    public static byte ToByte(object value) { return (byte)ToNumber(value); }

    public static float ToFloat(object value) { return (float)ToNumber(value); }

    public static bool ToBoolean(object value)
    {
        string text = ToString(value);
        bool result;
        return bool.TryParse(text, out result) ? result : ToNumber(text) != 0;
    }
}
