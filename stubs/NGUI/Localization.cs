// Stand-in for NGUI's Localization, written for this project's host; not NGUI's code. As NGUI
// does, it reads the language table from the game's resources (Resources/Localization, a CSV
// text: the first row "KEY" and the languages' names, then a key and its texts a row) once, on
// the first text asked for, and answers the first language's text; a key it doesn't hold reads as
// itself.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
    private static Dictionary<string, string> ms_Texts = null;

    /// <summary>The text of the key in the language, or the key itself when the table has none.</summary>
    public static string Get(string key)
    {
        if (ms_Texts == null)
            ms_Texts = Load();
        string text;
        return key != null && ms_Texts.TryGetValue(key, out text) ? text : key;
    }

    private static Dictionary<string, string> Load()
    {
        Dictionary<string, string> texts = new Dictionary<string, string>();
        TextAsset asset = Resources.Load("Localization") as TextAsset;
        if (asset == null)
            return texts;
        string[] lines = asset.text.Replace("\r\n", "\n").Split('\n');
        for (int i = 1; i < lines.Length; ++i)
        {
            List<string> fields = ReadCSV(lines[i]);
            if (fields.Count > 1 && fields[0].Length > 0)
                texts[fields[0]] = fields[1];
        }
        return texts;
    }

    /// <summary>The fields of a CSV line: a quoted field may hold commas and doubled quotes.</summary>
    private static List<string> ReadCSV(string line)
    {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; ++i)
        {
            char c = line[i];
            if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
            {
                field.Append('"');
                ++i;
            }
            else if (c == '"')
                quoted = !quoted;
            else if (c == ',' && !quoted)
            {
                fields.Add(field.ToString());
                field.Length = 0;
            }
            else
                field.Append(c);
        }
        fields.Add(field.ToString());
        return fields;
    }
}
