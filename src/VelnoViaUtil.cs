/*
 * Reads typed values from dictionaries of parsed json, falling back to a default instead of
 * throwing on a missing key or a null value; it also joins two-part keys and tells whether a
 * system language is any Chinese variant.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the values of the SDK's parsed json; a missing key gives 0, "", false or an empty list.
/// </summary>
public class VelnoViaUtil
{
    public static int ReadIntVal(Dictionary<string, object> dict, string key)
    {
        object value;
        // A double is rounded to the nearest int, 2.5 giving 2, and a numeric string such as "12"
        // gives 12.
        return dict.TryGetValue(key, out value) && value != null ? Convert.ToInt32(value) : 0;
    }

    public static string ReadStrVal(Dictionary<string, object> dict, string key)
    {
        object value;
        return dict.TryGetValue(key, out value) && value != null ? value.ToString() : string.Empty;
    }

    public static bool ReadBoolVal(Dictionary<string, object> dict, string key)
    {
        object value;
        if (!dict.TryGetValue(key, out value) || value == null)
        {
            return false;
        }
        var text = value.ToString();
        // Bool true prints as "True", so true, 1, "1" and "TRUE" all read true, while "yes" or 2
        // reads false.
        return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
    }

    public static List<string> ReadStringList(Dictionary<string, object> dict, string key)
    {
        var list = new List<string>();
        object value;
        if (dict.TryGetValue(key, out value) && value is object[])
        {
            foreach (var item in (object[])value)
            {
                list.Add(item.ToString());
            }
        }
        return list;
    }

    /// <summary>
    /// "a_b", for strings and ints alike.
    /// </summary>
    public static string MakeKey(object a, object b)
    {
        // Null joins as empty: (null, 3) gives "_3".
        return a + "_" + b;
    }

    /// <summary>
    /// 1 for Chinese, else 0.
    /// </summary>
    public static int GetLanguage()
    {
        return IsChinese(Application.systemLanguage) ? 1 : 0;
    }

    public static bool IsChinese(SystemLanguage language)
    {
        return language == SystemLanguage.Chinese || language == SystemLanguage.ChineseSimplified ||
            language == SystemLanguage.ChineseTraditional;
    }
}
