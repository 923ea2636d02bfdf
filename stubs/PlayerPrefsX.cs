// Small working replacement for PlayerPrefsX, a community script that keeps arrays and bools in
// PlayerPrefs: arrays as text separated by '|', bools as 0 or 1.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key)
    {
        return GetStringArray(key).Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    }

    public static void SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join("|", values.Select(v => v.ToString(CultureInfo.InvariantCulture))));
    }

    public static float[] GetFloatArray(string key)
    {
        return GetStringArray(key).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
    }

    public static void SetFloatArray(string key, float[] values)
    {
        PlayerPrefs.SetString(key, string.Join("|", values.Select(v => v.ToString("R", CultureInfo.InvariantCulture))));
    }

    public static string[] GetStringArray(string key)
    {
        string stored = PlayerPrefs.GetString(key);
        return stored == "" ? new string[0] : stored.Split('|');
    }

    public static bool GetBool(string key) { return PlayerPrefs.GetInt(key) == 1; }

    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
}
