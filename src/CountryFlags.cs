using System.Globalization;
using UnityEngine;

/// <summary>
/// Country flags for the name labels: sprites under Resources/Flags, each named by its
/// two-letter region code (e.g. "Flags/us").
/// </summary>
public static class CountryFlags
{
    static Sprite[] Flags()
    {
        return Resources.LoadAll<Sprite>("Flags/");
    }

    public static Sprite GetRandomFlag()
    {
        Sprite[] flags = Flags();
        return flags[Random.Range(0, flags.Length)];
    }

    /// <summary>
    /// The flag of the device's region, or the first flag when that region has none.
    /// </summary>
    public static Sprite GetFlag()
    {
        Sprite flag = Resources.Load<Sprite>("Flags/" + RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLower());
        return flag != null ? flag : Flags()[0];
    }
}
