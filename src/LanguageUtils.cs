using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Languages the table has, in the order of its columns.
/// </summary>
public enum LanguageType
{
    English,
    Chinese,
}

/// <summary>
/// Gives texts in the device's language. The table, Resources/Language, has one line per text:
/// the text object's name, then the text in each language, separated by tabs, under a header line.
/// </summary>
public class LanguageUtils
{
    static LanguageUtils _instance;
    public static LanguageUtils Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LanguageUtils();
            }
            return _instance;
        }
    }

    public LanguageType CurLanguageType;

    Dictionary<string, string> _texts = new Dictionary<string, string>();

    LanguageUtils()
    {
        SystemLanguage system = Application.systemLanguage;
        if (system == SystemLanguage.Chinese || system == SystemLanguage.ChineseSimplified || system == SystemLanguage.ChineseTraditional)
        {
            CurLanguageType = LanguageType.Chinese;
        }
        else
        {
            CurLanguageType = LanguageType.English;
        }

        int column = (int)CurLanguageType + 1;
        string[] lines = Resources.Load<TextAsset>("Language").text.Split('\n');
        for (int i = 1; i < lines.Length; ++i)
        {
            string[] cells = lines[i].TrimEnd('\r').Split('\t');
            // Blank lines have no text in any column.
            if (cells.Length > column)
            {
                _texts[cells[0]] = cells[column];
            }
        }
    }

    /// <summary>
    /// Sets each listed text to the table's text under its object's name; names not in the table
    /// keep their text.
    /// </summary>
    public void UpdateLanauage(List<TextMeshProUGUI> textList)
    {
        foreach (TextMeshProUGUI text in textList)
        {
            string value;
            if (_texts.TryGetValue(text.gameObject.name, out value))
            {
                text.text = value;
            }
        }
    }
}
