/*
 * Maps a Unity SystemLanguage to either a two-letter country code or an upper-case language name,
 * through two extension methods on SystemLanguage. Each method looks the language up in its own
 * static table. When the language has no entry, it falls back to whatever that table stores for
 * SystemLanguage.Unknown, so an unmapped language still yields a string instead of throwing. Both
 * tables are built once, when the class is first used, and nothing here changes them afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CountryCode
{
    /// <summary>
    /// Several languages share a code here. For example, Catalan and Spanish both give "ES", and
    /// Unknown, Basque and English all give "US". The Unknown entry is also the value ToCountryCode
    /// returns for any language not listed.
    /// </summary>
    private static readonly Dictionary<SystemLanguage, string> COUTRY_CODES = new Dictionary<SystemLanguage, string>()
    {
        { SystemLanguage.Unknown, "US" },
        { SystemLanguage.Afrikaans, "ZA" },
        { SystemLanguage.Arabic, "SA" },
        { SystemLanguage.Basque, "US" },
        { SystemLanguage.Belarusian, "BY" },
        { SystemLanguage.Bulgarian, "BG" },
        { SystemLanguage.Catalan, "ES" },
        { SystemLanguage.Chinese, "CN" },
        { SystemLanguage.Czech, "CZ" },
        { SystemLanguage.Danish, "DK" },
        { SystemLanguage.Dutch, "BE" },
        { SystemLanguage.English, "US" },
        { SystemLanguage.Estonian, "EE" },
        { SystemLanguage.Faroese, "FO" },
        { SystemLanguage.Finnish, "FI" },
        { SystemLanguage.French, "FR" },
        { SystemLanguage.German, "DE" },
        { SystemLanguage.Greek, "GR" },
        { SystemLanguage.Hebrew, "IL" },
        { SystemLanguage.Icelandic, "IS" },
        { SystemLanguage.Indonesian, "ID" },
        { SystemLanguage.Italian, "IT" },
        { SystemLanguage.Japanese, "JP" },
        { SystemLanguage.Korean, "KR" },
        { SystemLanguage.Latvian, "LV" },
        { SystemLanguage.Lithuanian, "LT" },
        { SystemLanguage.Norwegian, "NO" },
        { SystemLanguage.Polish, "PL" },
        { SystemLanguage.Portuguese, "PT" },
        { SystemLanguage.Romanian, "RO" },
        { SystemLanguage.Russian, "RU" },
        { SystemLanguage.SerboCroatian, "RS" },
        { SystemLanguage.Slovak, "SK" },
        { SystemLanguage.Slovenian, "SI" },
        { SystemLanguage.Spanish, "ES" },
        { SystemLanguage.Swedish, "SE" },
        { SystemLanguage.Thai, "TH" },
        { SystemLanguage.Turkish, "TR" },
        { SystemLanguage.Ukrainian, "UA" },
        { SystemLanguage.Vietnamese, "VN" },
        { SystemLanguage.ChineseSimplified, "CN" },
        { SystemLanguage.ChineseTraditional, "CN" },
        { SystemLanguage.Hungarian, "HU" },
    };

    /// <summary>
    /// This table has only fifteen entries, so most languages are absent. A language such as
    /// Japanese resolves through the Unknown entry to "ENGLISH".
    /// </summary>
    private static readonly Dictionary<SystemLanguage, string> COUTRY_LANGS = new Dictionary<SystemLanguage, string>()
    {
        { SystemLanguage.Unknown, "ENGLISH" },
        { SystemLanguage.English, "ENGLISH" },
        { SystemLanguage.German, "GERMAN" },
        { SystemLanguage.French, "FRENCH" },
        { SystemLanguage.Russian, "RUSSIAN" },
        { SystemLanguage.Portuguese, "PORTUGUESE" },
        { SystemLanguage.Turkish, "TURKISH" },
        { SystemLanguage.Korean, "KOREAN" },
        { SystemLanguage.Italian, "ITALIAN" },
        { SystemLanguage.Spanish, "SPANISH" },
        { SystemLanguage.Arabic, "ARABIC" },
        { SystemLanguage.Chinese, "CHINESE" },
        { SystemLanguage.ChineseSimplified, "CHINESE" },
        { SystemLanguage.ChineseTraditional, "CHINESE" },
        { SystemLanguage.Indonesian, "INDONESIAN" },
    };

    /// <summary>
    /// Called as an extension, e.g. SystemLanguage.Hungarian.ToCountryCode() returns "HU", and a
    /// language with no entry returns "US".
    /// </summary>
    public static string ToCountryCode (this SystemLanguage language)
    {
        string lang;
        if (COUTRY_CODES.TryGetValue(language, out lang))
        {
            return lang;
        }
        // This indexer depends on the Unknown key staying in COUTRY_CODES; without it, unmapped
        // languages would throw KeyNotFoundException.
        return COUTRY_CODES[SystemLanguage.Unknown];
    }

    public static string ToCountryLang (this SystemLanguage language)
    {
        string lang;
        if (COUTRY_LANGS.TryGetValue(language, out lang))
        {
            return lang;
        }
        // Same fallback rule as ToCountryCode: removing the Unknown entry from COUTRY_LANGS would
        // make unlisted languages throw instead of returning "ENGLISH".
        return COUTRY_LANGS[SystemLanguage.Unknown];
    }
}
