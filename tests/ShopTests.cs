/*
 * Checks purchases paid from saved coins and the exit popup: buying and riding the unicorn
 * double-tap power, buying a second character, and answering Escape. Tests set the coin count
 * directly, send button and key commands, and read UI text by object name. One test restarts the
 * scene without wiping PlayerPrefs, to show that a purchase is kept across starts.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests
{
    static GameStats Stats => GameManager.Instance.gameStats;
    /// <summary>
    /// True while an object of that name is found; a null from Find gives false.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name);
    static string Text(string name) => GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    [Fact]
    public void UnicornPowerIsBoughtThenRiddenByADoubleTapThatPausesWhenNoneIsOwned()
    {
        Run.Start();
        // 299 coins is one short of the 300 the unicorn power costs (450 goes to 150 below), so no
        // buy button is shown.
        Stats.CoinsCount = 299;
        Run.Do("send MainMenu DoubleTapButton");
        Assert.False(Shown("BuyButton"));

        // A second fresh start, with the prefs wiped again.
        Run.Start("FirstBlock");
        Stats.CoinsCount = 450;
        Run.Do("send MainMenu DoubleTapButton", "send DoubleTapPopUp DoubleTapBuyerCallBack");
        // One purchase takes 300 coins, and the popup, power and lifetime texts all show the new
        // counts.
        Assert.Equal(150, Stats.CoinsCount);
        Assert.Equal(1, Stats.UnicornPurchase);
        Assert.Equal("1", Text("PopUpPowers"));
        Assert.Equal("150", Text("PopUpCoins"));
        Assert.Equal("1", Text("UnicornPowers"));
        Assert.Equal("150", Text("LifetimeCoins"));

        Run.Do("send DoubleTapPopUp closeDoubleTapPopUp");
        Run.Play();
        // Using the power spends the one owned (UnicornPurchase goes to 0) and shows the unicorn
        // model.
        Run.Do("send HUD DoubleTap");
        Assert.True(PlayerPowerManager.instance.isUnicornRunPower);
        Assert.True(PlayerScript.instance.unicornFBX.activeSelf);
        Assert.Equal(0, Stats.UnicornPurchase);
        Run.Do("wait 5");
        // The bar drains over about 10 s: it is near half at 5 s and back at 1 once the power ends
        // by 10.1 s.
        Assert.InRange(HudController.Instance.doubleTapPowerBar.fillAmount, 0.4f, 0.6f);
        Run.Do("wait 5.1");
        Assert.False(PlayerPowerManager.instance.isUnicornRunPower);
        Assert.False(PlayerScript.instance.unicornFBX.activeSelf);
        Assert.Equal(1, HudController.Instance.doubleTapPowerBar.fillAmount);

        // With none owned, a double tap opens the buy popup and stops time: timeScale is 0 and the
        // player does not move for a second.
        Run.Do("send HUD DoubleTap");
        float z = Run.Player.z;
        Run.Do("wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(z, Run.Player.z);
        // The store button switches to the store state; closing the popup then sets timeScale back
        // to 1 and hides the popup.
        Run.Do("send DoubleTapPopUp StoreBtnCallBack");
        Assert.Equal(GameManager.GameState.STORE, GameManager.Instance.currentState);
        Run.Do("send DoubleTapPopUp closeDoubleTapPopUp");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("DoubleTapPopUp"));
    }

    [Fact]
    public void SecondCharacterIsBoughtOnceWithEnoughCoinsAndStaysOwned()
    {
        Run.Start("FirstBlock");
        // 499 coins is one short of the second character's price of 500.
        Stats.CoinsCount = 499;
        // Previous from the first character still shows it, owned and with a Select button; Next
        // shows the second, with its price and no Select button.
        Run.Do("send MainMenu PlayButton", "send CharacterSelection OnButtonPress Previous");
        Assert.True(Shown("Preview1") && Shown("SelectButton"));
        Run.Do("send CharacterSelection OnButtonPress Next");
        Assert.False(Shown("Preview1") || Shown("SelectButton"));
        Assert.True(Shown("Preview2"));
        Assert.Equal("500", Text("Price"));
        // Play on a character that is not owned, without enough coins, shows a notice for under
        // 0.5 s and takes nothing.
        Run.Do("send CharacterSelection OnButtonPress Play");
        Assert.True(Shown("NotEnoughCoins"));
        Assert.Equal(499, Stats.CoinsCount);
        Run.Do("wait 0.5");
        Assert.False(Shown("NotEnoughCoins"));
        Run.Do("send CharacterSelection HomeBtn");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);

        Stats.CoinsCount = 500;
        // With exactly 500 the purchase leaves 0, and the run starts with the second character's
        // model in place of the first.
        Run.Do("send MainMenu PlayButton", "send CharacterSelection OnButtonPress Next", "send CharacterSelection OnButtonPress Play");
        Assert.Equal(0, Stats.CoinsCount);
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        Assert.Equal("Character2", PlayerScript.instance.playerFBX.name);
        Assert.False(Shown("Character1"));

        // Restarting without Run.Start keeps PlayerPrefs; after the wait lets the scene start, the
        // owned second character shows Select and costs none of the 600.
        Engine.Start(Scene.Build);
        Stats.CoinsCount = 600;
        Run.Do("wait 0.1", "send MainMenu PlayButton", "send CharacterSelection OnButtonPress Next");
        Assert.True(Shown("SelectButton"));
        Run.Do("send CharacterSelection OnButtonPress Play");
        Assert.Equal(600, Stats.CoinsCount);
        Assert.Equal("Character2", PlayerScript.instance.playerFBX.name);
    }

    [Fact]
    public void EscapeOpensTheExitPopupOnceWithAnAdAndNoOrYesAnswerIt()
    {
        Run.Start();
        // Console.Out is captured to read the ad line and restored in finally, so a failing
        // command does not leave later output redirected.
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            // Two presses in a row still end in the exit popup state.
            Run.Do("key Escape", "key Escape", "wait 0.1");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("ConsoliAds stand-in: asked for interstitial", printed.ToString());
        Assert.Equal(GameManager.GameState.ExitPopUp, GameManager.Instance.currentState);
        // No returns to the main menu, where Escape opens the popup again; Yes sets the engine's
        // quit flag.
        Run.Do("send ExitPopUp NoButton");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Run.Do("key Escape");
        Assert.Equal(GameManager.GameState.ExitPopUp, GameManager.Instance.currentState);
        Run.Do("send ExitPopUp YesButton");
        Assert.True(Engine.quit);
    }
}
