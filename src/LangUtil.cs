using UnityEngine;

/// <summary>
/// Texts of the language table in the player's language: Chinese, or else English.
/// </summary>
public class LangUtil
{
    private const int COLUMN_CHINESE = 1;
    private const int COLUMN_ENGLISH = 2;

    private static int _column = COLUMN_ENGLISH;

    public static void SetLanguage(SystemLanguage language)
    {
        _column = VelnoViaUtil.IsChinese(language) ? COLUMN_CHINESE : COLUMN_ENGLISH;
    }

    /// <summary>
    /// The text of the key; the key itself when the table has no row for it.
    /// </summary>
    public static string GetText(string key)
    {
        var row = TableManager.Instance.GetLangRow(key);
        return row == null ? key : row[_column];
    }
}
