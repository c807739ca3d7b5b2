using UnityEngine;

/// <summary>
/// Number and locale helpers for the UI.
/// </summary>
public static class UIExtension
{
    private static readonly string[] units = { "", "K", "M", "B", "T" };

    /// <summary>
    /// The number with thousands separators, e.g. 1234567 gives "1,234,567".
    /// </summary>
    public static string NormalNumberString(this long number)
    {
        return number.ToString("N0");
    }

    public static string NormalNumberString(this int number)
    {
        return NormalNumberString((long)number);
    }

    /// <summary>
    /// Like NormalNumberString(long), but a number with more than maxSize digits is cut down by
    /// thousands and marked K, M, B or T until it fits, keeping the separators: 1234567 with
    /// maxSize 5 gives "1,234K", 1234567890 with maxSize 4 gives "1,234M". The digits dropped are
    /// cut off, not rounded.
    /// </summary>
    public static string NormalNumberString(this long number, int maxSize)
    {
        if (maxSize <= 0)
        {
            return NormalNumberString(number);
        }

        long value = number;
        int unit = 0;
        while (DigitCount(value) > maxSize && unit < units.Length - 1)
        {
            value /= 1000;
            unit++;
        }
        return value.ToString("N0") + units[unit];
    }

    public static string NormalNumberString(this long number, long maxSize)
    {
        return NormalNumberString(number, (int)maxSize);
    }

    public static string NormalNumberString(this int number, int maxSize)
    {
        return NormalNumberString((long)number, maxSize);
    }

    private static int DigitCount(long value)
    {
        int count = 1;
        while (value >= 10 || value <= -10)
        {
            value /= 10;
            count++;
        }
        return count;
    }

    /// <summary>
    /// Two-letter country code guessed from the device language (the country where the language is
    /// mainly spoken); "US" when there is no better guess.
    /// </summary>
    public static string ToCountryCode(SystemLanguage language)
    {
        switch (language.ToString())
        {
            case "Afrikaans": return "ZA";
            case "Arabic": return "SA";
            case "Basque": return "ES";
            case "Belarusian": return "BY";
            case "Bulgarian": return "BG";
            case "Catalan": return "ES";
            case "Chinese": return "CN";
            case "ChineseSimplified": return "CN";
            case "ChineseTraditional": return "TW";
            case "Czech": return "CZ";
            case "Danish": return "DK";
            case "Dutch": return "NL";
            case "English": return "US";
            case "Estonian": return "EE";
            case "Faroese": return "FO";
            case "Finnish": return "FI";
            case "French": return "FR";
            case "German": return "DE";
            case "Greek": return "GR";
            case "Hebrew": return "IL";
            case "Hungarian": return "HU";
            case "Icelandic": return "IS";
            case "Indonesian": return "ID";
            case "Italian": return "IT";
            case "Japanese": return "JP";
            case "Korean": return "KR";
            case "Latvian": return "LV";
            case "Lithuanian": return "LT";
            case "Norwegian": return "NO";
            case "Polish": return "PL";
            case "Portuguese": return "BR";
            case "Romanian": return "RO";
            case "Russian": return "RU";
            case "SerboCroatian": return "RS";
            case "Slovak": return "SK";
            case "Slovenian": return "SI";
            case "Spanish": return "ES";
            case "Swedish": return "SE";
            case "Thai": return "TH";
            case "Turkish": return "TR";
            case "Ukrainian": return "UA";
            case "Vietnamese": return "VN";
            default: return "US";
        }
    }
}
