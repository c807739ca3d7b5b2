// Stand-in for the PreciseLocale plugin (global PreciseLocale class), written for this project from the game's calls, not the vendor's code.
using System;
using System.Globalization;

public static class PreciseLocale
{
    /// <summary>Two-letter region of the current culture; empty when the culture names no region.</summary>
    public static string GetRegion()
    {
        try
        {
            return new RegionInfo(CultureInfo.CurrentCulture.Name).TwoLetterISORegionName;
        }
        catch (ArgumentException)
        {
            return string.Empty;
        }
    }
}
