/*
 * Thin pass-throughs to PlayerPrefs, none of which call Save; a key never set reads as 0 or an
 * empty string.
 */
using UnityEngine;

/// <summary>
/// Saved values, kept in PlayerPrefs.
/// </summary>
public class StorageUtil
{
    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
