/*
 * Plays short runs and checks pickups, powers, crashes and controls against the stats, HUD, power
 * flags and positions. Each test starts fresh, presses Play, places copies of prefabs a set
 * distance ahead of the player and lets time pass with wait commands. Worked values come from
 * saved coin counts that are set before the run and from the time at which each object is placed.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
    static PlayerPowerManager Powers => PlayerPowerManager.instance;
    static string HudCoins => GamePlayGUI.instance.coinText.text;

    [Fact]
    public void CoinsCountOnceDoubleOnTheHudAndFlyToThePlayerWithTheMagnet()
    {
        Run.Start("FirstBlock");
        // Ten coins are saved already, so the saved total (10 plus each pickup) can be told apart
        // from the HUD, which counts from zero this run.
        GameManager.Instance.gameStats.CoinsCount = 10;
        Run.Play();
        // Five ahead in the player's lane, it is taken within 0.3 s: HUD 1, total 11, and the coin
        // sound is playing.
        GameObject coin = Run.Place(Run.Coin, 0, 5);
        Run.Do("wait 0.3");
        Assert.False(coin.activeSelf);
        Assert.Equal("1", HudCoins);
        Assert.Equal(11, GameManager.Instance.gameStats.CoinsCount);
        Assert.True(SoundFxManager.instance.coinCollectSound.isPlaying);

        // powerUps[1] doubles coins: the coin 10 ahead adds 2 to the HUD (1 to 3) but only 1 to
        // the saved total (11 to 12).
        Run.Place(PowerUpGenerator.instance.powerUps[1], 0, 3);
        Run.Place(Run.Coin, 0, 10);
        Run.Do("wait 0.5");
        Assert.Equal("3", HudCoins);
        Assert.Equal(12, GameManager.Instance.gameStats.CoinsCount);

        // powerUps[0] is the magnet; a coin in the right lane at x 3 is taken while the player
        // stays at x 0, so it was pulled in.
        Run.Place(PowerUpGenerator.instance.powerUps[0], 0, 3);
        Run.Do("wait 0.2");
        coin = Run.Place(Run.Coin, 3, 4);
        Run.Do("wait 0.5");
        Assert.False(coin.activeSelf);
        Assert.Equal(13, GameManager.Instance.gameStats.CoinsCount);
        Assert.Equal(0, Run.Player.x);

        // One touched by the player and the collector in the same frame counts once.
        Run.Place(Run.Coin, 0, 0.5f);
        // Half a unit ahead is reached within 0.1 s, and the total goes from 13 to 14, not to 15.
        Run.Do("wait 0.1");
        Assert.Equal(14, GameManager.Instance.gameStats.CoinsCount);
    }

    [Fact]
    public void PowerUpsFromTheTrackLastTheirTime()
    {
        Run.Start("FirstBlock");
        Run.Play();
        // All three powers are placed 3 ahead at once; within 0.5 s each is on and the magnet copy
        // is gone from the track.
        foreach (GameObject power in PowerUpGenerator.instance.powerUps)
        {
            Run.Place(power, 0, 3);
        }
        Run.Do("wait 0.5");
        Assert.True(Powers.isMagnetEnabled && Powers.isDoubleCoinsEnabled && Powers.isJetpackEnabled);
        Assert.False(PowerUpGenerator.instance.isPowerOnScreen);
        Assert.Empty(Run.Active("Magnet"));
        // The jetpack lifts the player to y 8, and the camera stays 5 above at 13.
        Assert.Equal(8, Run.Player.y);
        Assert.Equal(13, Camera.main.transform.position.y);
        // The powers are still on 10 s after placing and off by 10.3 s; the jetpack's just-off
        // flag then lasts about a second while the player drops back to y 0.
        Run.Do("wait 9.5");
        Assert.True(Powers.isMagnetEnabled && Powers.isDoubleCoinsEnabled && Powers.isJetpackEnabled);
        Run.Do("wait 0.3");
        Assert.False(Powers.isMagnetEnabled || Powers.isDoubleCoinsEnabled || Powers.isJetpackEnabled);
        Assert.True(Powers.isJetPackJustTurnedOff);
        Run.Do("wait 1");
        Assert.Equal(0, Run.Player.y);
        Assert.False(Powers.isJetPackJustTurnedOff);

        // A second magnet while one is on starts its time again.
        Run.Place(PowerUpGenerator.instance.powerUps[0], 0, 3);
        // The second magnet comes 5 s after the first; at 11 s it is still on, which one 10 s span
        // would not allow, and it ends by 10.5 s after the second.
        Run.Do("wait 5");
        Run.Place(PowerUpGenerator.instance.powerUps[0], 0, 3);
        Run.Do("wait 6");
        Assert.True(Powers.isMagnetEnabled);
        Run.Do("wait 4.5");
        Assert.False(Powers.isMagnetEnabled);
    }

    [Fact]
    public void CrashShowsTheScoreAndRestartOrMainMenuFollow()
    {
        Run.Start("MiddleBlock");
        // MiddleBlock crashes the player within 5.1 s; the seven saved coins let the restart show
        // that the saved total is kept.
        GameManager.Instance.gameStats.CoinsCount = 7;
        Run.Play();
        Run.Do("wait 5.1");
        Assert.Equal(Game.GameState.GameOver, Game.gameState);
        int score = GamePlayGUI.instance.score;
        // Nothing was saved as a high score, so this run's score becomes it.
        Assert.Equal(score, GameManager.Instance.gameStats.HighScore);
        // A second crash while the popup is queued changes nothing.
        Run.Place(ObjectPoolingManager.instance.redTrainPool.objectToPool[0], 0, 0);
        // The popup comes 0.5 to 1 s after the crash: the state is still HUD at 0.5 s and game
        // over by 1 s, with the first crash's score shown.
        Run.Do("wait 0.5");
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        Run.Do("wait 0.5");
        Assert.Equal(GameManager.GameState.GameOver, GameManager.Instance.currentState);
        Assert.Equal("Score\n" + score, GameOverPopupScript.instance.scoreText.text);

        Run.Do("send RestartButton OnMouseDown", "wait 0.3");
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        // Restart puts the player back near the start (z 1 to 10) and leaves the saved coins and
        // high score as they were.
        Assert.InRange(Run.Player.z, 1, 10);
        Assert.Equal(7, GameManager.Instance.gameStats.CoinsCount);
        Assert.Equal(score, GameManager.Instance.gameStats.HighScore);

        // A train 12 ahead ends the second run within 2 s; the high score stays at the first run's
        // score, and Main Menu hides the player.
        Run.Place(ObjectPoolingManager.instance.redTrainPool.objectToPool[0], 0, 12);
        Run.Do("wait 2", "send MainMenuButton OnMouseDown", "wait 0.3");
        Assert.Equal(GameManager.GameState.MainMenu, GameManager.Instance.currentState);
        Assert.False(GamePlayManager.instance.player.activeSelf);
        Assert.Equal(score, GameManager.Instance.gameStats.HighScore);
    }

    [Fact]
    public void ArrowsChangeLaneJumpABarricadeAndRoll()
    {
        Run.Start("FirstBlock");
        Run.Play();
        // Lanes are 3 apart and the outer lanes hold: two lefts from 0 stop at -3, and three
        // rights from -3 stop at 3.
        Run.Do("key LeftArrow", "key LeftArrow");
        Assert.Equal(-3, Run.Player.x);
        Run.Do("key RightArrow", "key RightArrow", "key RightArrow");
        Assert.Equal(3, Run.Player.x);

        Run.Do("key LeftArrow");
        // From the middle lane, a jump clears a large barricade 10 ahead: after 1 s the run goes
        // on and the player is back at y 0.
        Run.Place(ObjectPoolingManager.instance.largeBarigadePool.objectToPool[0], 0, 10);
        Run.Do("key UpArrow");
        Assert.True(SoundFxManager.instance.jumpSound.isPlaying);
        Run.Do("wait 1");
        Assert.Equal(Game.GameState.Playing, Game.gameState);
        Assert.Equal(0, Run.Player.y);

        // Rolling sets isRolling and plays Roll, and within 0.7 s both go back to running.
        Run.Do("key DownArrow");
        Animation animation = PlayerScript.instance.playerFBX.GetComponent<Animation>();
        Assert.True(PlayerScript.instance.isRolling);
        Assert.Equal("Roll", animation.current);
        Run.Do("wait 0.7");
        Assert.False(PlayerScript.instance.isRolling);
        Assert.Equal("Run", animation.current);
    }
}
