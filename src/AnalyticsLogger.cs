using UnityEngine;

/// <summary>
/// Small values the game keeps between sessions, in PlayerPrefs: the time an interstitial was last
/// shown (SetLong/GetLong), the rate prompt's flag (SetBool/GetBool), and the settings EasyTouch
/// reads.
/// </summary>
public static class AnalyticsLogger
{
    public static void SetLong(string key, long value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    public static long GetLong(string key)
    {
        long value;
        return long.TryParse(PlayerPrefs.GetString(key, "0"), out value) ? value : 0;
    }

    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static string Token
    {
        set { PlayerPrefs.SetString("Token", value); }
    }

    public static string RandomMin
    {
        get { return PlayerPrefs.GetString("RandomMin", "0"); }
    }

    public static string RandomMax
    {
        get { return PlayerPrefs.GetString("RandomMax", "0"); }
    }

    public static string RandomThreshold
    {
        get { return PlayerPrefs.GetString("RandomThreshold", "0"); }
    }

    public static string ReplacementText
    {
        get { return PlayerPrefs.GetString("ReplacementText", string.Empty); }
    }
}
