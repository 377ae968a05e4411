using System;
using System.Globalization;
using UnityEngine;

public static class Utils
{
    /// <summary>
    /// Thousands separated by commas, up to two decimals kept: 1234567 gives "1,234,567".
    /// </summary>
    public static string FormatNumber(double value)
    {
        return value.ToString("#,0.##", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Large numbers shortened with K, M or B and one decimal: 25300 gives "25.3K".
    /// </summary>
    public static string FormatNumberKilo(double value)
    {
        string[] suffixes = { "", "K", "M", "B" };
        int i = 0;
        while (Math.Abs(value) >= 1000 && i < suffixes.Length - 1)
        {
            value /= 1000;
            i++;
        }
        return value.ToString(i == 0 ? "#,0" : "0.#", CultureInfo.InvariantCulture) + suffixes[i];
    }

    public static string FormatNumberDecimal(double value, uint decimals)
    {
        return value.ToString("N" + decimals, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Seconds as "hh:mm:ss", with the days in front when there are any: 90061 gives "1d 01:01:01".
    /// </summary>
    public static string FormatTime(double seconds)
    {
        TimeSpan time = TimeSpan.FromSeconds(Math.Max(0, Math.Floor(seconds)));
        string text = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
        return time.Days > 0 ? time.Days + "d " + text : text;
    }

    /// <summary>
    /// A server time stamp (ISO 8601, UTC) shown in the device's local time; text that is not a
    /// time stamp is shown as it is.
    /// </summary>
    public static string FormatTimeToLocalFromString(string timestamp)
    {
        DateTime time;
        if (!DateTime.TryParse(timestamp, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
        {
            return timestamp;
        }
        return time.ToLocalTime().ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Finds a descendant of parent by name, depth first; null when there is none.
    /// </summary>
    public static Transform GetTransform(string name, Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            Transform found = child.name == name ? child : GetTransform(name, child);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Six hex digits for NGUI colour tags: red gives "FF0000".
    /// </summary>
    public static string ColorToHex(Color color)
    {
        return string.Format("{0:X2}{1:X2}{2:X2}", (int)Math.Round(color.r * 255), (int)Math.Round(color.g * 255), (int)Math.Round(color.b * 255));
    }

    public static void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }

    public static void ClearChildren(this Transform parent)
    {
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            NGUITools.Destroy(parent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Anchors the widget's left and right edges to the parent, so it takes the parent's width.
    /// </summary>
    public static void StretchWidget(UIWidget widget, Transform parent)
    {
        widget.leftAnchor.target = parent;
        widget.rightAnchor.target = parent;
        widget.ResetAndUpdateAnchors();
    }
}
