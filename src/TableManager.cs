using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads the data tables: the language table, one row a key with its Chinese and English texts, tab separated.
/// </summary>
public class TableManager
{
    private const string LANG_TABLE = "lang";

    private static TableManager _instance;

    private Dictionary<string, string[]> _lang;

    public static TableManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new TableManager();
            }
            return _instance;
        }
    }

    public IEnumerator Init()
    {
        var table = new Dictionary<string, string[]>();
        var asset = Resources.Load<TextAsset>(LANG_TABLE);
        foreach (var line in asset.text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var row = line.Split('\t');
            table[row[0]] = row;
        }
        _lang = table;
        yield return null;
    }

    public bool IsInit()
    {
        return _lang != null;
    }

    /// <summary>
    /// The row of the key: the key, then the Chinese and English texts; null when the key is missing.
    /// </summary>
    public string[] GetLangRow(string key)
    {
        string[] row;
        return _lang != null && _lang.TryGetValue(key, out row) ? row : null;
    }
}
