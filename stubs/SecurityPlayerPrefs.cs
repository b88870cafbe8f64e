/*
 * Stands in for SecurityPlayerPrefs, an outside PlayerPrefs wrapper that encrypts its values.
 * Here the values are stored as they are in UnityEngine.PlayerPrefs: no encryption.
 */
using UnityEngine;

public class SecurityPlayerPrefs
{
    public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
    public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
    public static void Save() { PlayerPrefs.Save(); }
    public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
    public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(key); }
}
