using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Translates the game's interface text. The keys are the English texts themselves, and the
/// English table lists the keys the game asks for, each with its own text; a key with no entry in
/// the current language's table comes back unchanged.
/// A language's table is the text asset "Languages/<Language>" under Resources, one entry a line
/// as "key<TAB>text"; a line break inside a key or text is written as "\n". A language with no
/// table shows the English text. The choice is kept for the session only.
/// </summary>
public class LanguageLoader
{
    public enum Language
    {
        English,
        German,
        Greek,
        Portugese,
        Swedish,
        French,
        Japanese,
        Dutch,
        SouthKorean,
        Chinese,
        Russian,
        Italian,
        Spanish
    }

    private const string LANGUAGES_PATH = "Languages/";

    private static LanguageLoader s_Instance;

    private Language m_Language = Language.English;
    private Dictionary<string, string> m_Strings;

    private LanguageLoader()
    {
    }

    public static LanguageLoader Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = new LanguageLoader();
            }

            return s_Instance;
        }
    }

    /// <summary>
    /// Loads the current language's table. GetString also loads it on first use, since labels are
    /// translated while the interface wakes, before this runs.
    /// </summary>
    public void PrepareAndroid()
    {
        m_Strings = LoadStrings(m_Language);
    }

    public void SetLanguage(Language language)
    {
        m_Language = language;
        m_Strings = LoadStrings(language);
    }

    /// <summary>
    /// The text for the key in the current language, or the key itself when the table has none.
    /// isParagraph marks the multi-line help texts; they are looked up like any other key.
    /// </summary>
    public string GetString(string key, bool isParagraph = false)
    {
        if (string.IsNullOrEmpty(key))
        {
            return key;
        }

        if (m_Strings == null)
        {
            m_Strings = LoadStrings(m_Language);
        }

        string text;
        if (m_Strings.TryGetValue(key.Replace("\n", "\\n"), out text))
        {
            return text;
        }

        return key;
    }

    private static Dictionary<string, string> LoadStrings(Language language)
    {
        Dictionary<string, string> strings = new Dictionary<string, string>();
        TextAsset table = Resources.Load<TextAsset>(LANGUAGES_PATH + language);
        if (table == null)
        {
            return strings;
        }

        string[] lines = table.text.Split('\n');
        for (int i = 0; i < lines.Length; i++)
        {
            string line = lines[i].TrimEnd('\r');
            int tab = line.IndexOf('\t');
            if (tab <= 0)
            {
                continue;
            }

            strings[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
        }

        return strings;
    }
}
