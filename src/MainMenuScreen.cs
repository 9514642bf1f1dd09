/*
 * Main menu: each time it is shown, it refreshes the owned unicorn count and the lifetime coins
 * from the stored stats, and its buttons open character selection, show the double-tap popup, or
 * flip the sound setting and reload the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuScreen : BaseMenu
{
    public static MainMenuScreen Instance;
    public Text unicornPurchaseNo;
    public Text[] lifeTimecoins;
    public GameObject doubleTapPopUp;

    private void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        unicornPurchaseNo.text = "" + GameManager.Instance.gameStats.UnicornPurchase;
        foreach (Text coins in lifeTimecoins)
        {
            coins.text = "" + GameManager.Instance.gameStats.CoinsCount;
        }
    }

    public void PlayButton()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.CharacterSelection);
    }

    public void DoubleTapButton()
    {
        doubleTapPopUp.SetActive(true);
    }

    /// <summary>
    /// Flips the setting and reloads, so that GamePlayManager.Start applies it.
    /// </summary>
    public void SoundButton()
    {
        // Anything but "False" counts as on, so the first press, from the default "True", turns
        // sound off.
        GameManager.Instance.gameStats.IsSoundOn = GameManager.Instance.gameStats.IsSoundOn == "False" ? "True" : "False";
        Application.LoadLevel(Application.loadedLevel);
    }
}
