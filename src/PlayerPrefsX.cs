using UnityEngine;

/// <summary>
/// PlayerPrefs for types that it does not keep itself.
/// </summary>
public static class PlayerPrefsX
{
    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }
}
