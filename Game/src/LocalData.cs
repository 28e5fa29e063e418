/*
 * Stores the account string in PlayerPrefs under "Account", kept across restarts.
 */
using UnityEngine;

public static class LocalData
{
    public static string Account
    {
        get { return PlayerPrefs.GetString("Account"); }
        set { PlayerPrefs.SetString("Account", value); }
    }
}
