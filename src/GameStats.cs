using UnityEngine;

/// <summary>
/// The player's lasting numbers, each kept in PlayerPrefs under its own name.
/// </summary>
public class GameStats
{
    public int CoinsCount
    {
        get { return PlayerPrefs.GetInt("CoinsCount"); }
        set { PlayerPrefs.SetInt("CoinsCount", value); }
    }

    public int HighScore
    {
        get { return PlayerPrefs.GetInt("HighScore"); }
        set { PlayerPrefs.SetInt("HighScore", value); }
    }

    public int PlayerSelect
    {
        get { return PlayerPrefs.GetInt("PlayerSelect"); }
        set { PlayerPrefs.SetInt("PlayerSelect", value); }
    }

    public int UnicornPurchase
    {
        get { return PlayerPrefs.GetInt("UnicornPurchase"); }
        set { PlayerPrefs.SetInt("UnicornPurchase", value); }
    }

    // "True" or "False"; sound is on until it is switched off.
    public string IsSoundOn
    {
        get { return PlayerPrefs.GetString("IsSoundOn", "True"); }
        set { PlayerPrefs.SetString("IsSoundOn", value); }
    }
}
