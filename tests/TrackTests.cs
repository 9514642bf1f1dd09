/*
 * Checks how the track is laid and reused during a run, and how score, speed, view distance and
 * the camera follow the player. Run.Start limits the blocks to the ones named. The tests then pass
 * time with wait commands and read platform, block, train, coin and pickup positions from the
 * scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests
{
    [Fact]
    public void PlayLaysFourPlatformsWithBlocksAndStartsTheRun()
    {
        Run.Start("SideBlock", "TrainBlock");
        // Play lays one platform at once, a second by 0.3 s and all four by 1 s, each 300 past the
        // last, with one block at each platform's z.
        Run.Play();
        Assert.Single(PlatformManager.instance.platformArrayList);
        Run.Do("wait 0.3");
        Assert.Equal(2, PlatformManager.instance.platformArrayList.Count);
        Run.Do("wait 0.7");
        Assert.Equal(new float[] { 0, 300, 600, 900 }, PlatformManager.instance.platformArrayList.Cast<GameObject>().Select(p => p.transform.position.z));
        Assert.Equal(new float[] { 0, 300, 600, 900 }, Object.FindObjectsOfType<BlockScript>().Select(b => b.transform.position.z));
        Assert.True(GamePlayManager.instance.player.activeSelf);
        Assert.Equal(GameManager.GameState.HUDController, GameManager.Instance.currentState);
        Assert.Equal(Game.GameState.Playing, Game.gameState);

        // A pair is a train t and a train u exactly 25 ahead of it in the same lane; each pair
        // must share a colour.
        var trains = Run.Active("RedTrain").Concat(Run.Active("GreenTrain")).Select(t => t.transform).ToArray();
        var runs = trains.SelectMany(t => trains.Where(u => u.position.x == t.position.x && u.position.z == t.position.z + 25), (t, u) => (t, u)).ToArray();
        Assert.NotEmpty(runs);
        Assert.All(runs, pair => Assert.Equal(pair.t.gameObject.name, pair.u.gameObject.name));
        // No coin may lie 3 to 13 ahead of any train in its lane, slanted ones included: a train
        // at z 300 rules out coins from 303 to 313.
        var coins = Run.Active("Coin").Select(c => c.transform.position).ToArray();
        Assert.NotEmpty(coins);
        Assert.DoesNotContain(coins, c => trains.Concat(Run.Active("SlantTrain").Select(s => s.transform))
            .Any(t => t.position.x == c.x && c.z - t.position.z >= 3 && c.z - t.position.z <= 13));
    }

    [Fact]
    public void PassedPlatformsMoveAheadAndPassedObstaclesAndPowerUpsGo()
    {
        Run.Start("SideBlock");
        Run.Play();
        // After 8.5 s every obstacle copy behind z 300 is switched off.
        Run.Do("wait 8.5");
        var passed = Object.FindObjectsOfType<Collider>(true).Where(c => c.CompareTag("Obstacle") && c.transform.position.z < 300 && c.gameObject.name.EndsWith("(Clone)")).ToArray();
        Assert.NotEmpty(passed);
        Assert.All(passed, o => Assert.False(o.gameObject.activeSelf));
        // By 11.5 s the first platform has moved to 1200, four lengths of 300 past 0, with a block
        // there, and some passed obstacles are back in use beyond it.
        Run.Do("wait 3");
        Assert.Equal(1200, Run.Active("Platform1")[0].transform.position.z);
        Assert.Contains(Object.FindObjectsOfType<BlockScript>(), b => b.transform.position.z == 1200);
        Assert.Contains(passed, o => o.gameObject.activeSelf && o.transform.position.z > 1200);
        // Enabled again, a pooled obstacle checks once a second from then, not once for each enable.
        GameObject reused = passed.First(o => o.gameObject.activeSelf).gameObject;
        // It is enabled at 0 and again at 0.5 and set behind the player at z -10; at 1.2 s it is
        // still on, so no check fired at 1.0 from the first enable; by 1.6 s it is off, from the
        // check 1 s after the last enable.
        foreach (float wait in new[] { 0.5f, 0.7f })
        {
            reused.SetActive(false);
            reused.SetActive(true);
            reused.transform.position = new Vector3(0, 0, -10);
            Run.Do("wait " + wait);
        }
        Assert.True(reused.activeSelf);
        Run.Do("wait 0.4");
        Assert.False(reused.activeSelf);
        // Exactly one pickup copy is on the track, at 1500, and the generator marks it as on
        // screen.
        GameObject power = new[] { "Magnet", "DoubleCoins", "Jetpack" }.SelectMany(Run.Active).Single();
        Assert.Equal(1500, power.transform.position.z);
        Assert.True(PowerUpGenerator.instance.isPowerOnScreen);

        // Set just behind the camera, it is destroyed within 1.1 s, so Assert.False(power) passes
        // and the flag clears.
        power.transform.position = Camera.main.transform.position + new Vector3(3, 0, -1);
        Run.Do("wait 1.1");
        Assert.False(power);
        Assert.False(PowerUpGenerator.instance.isPowerOnScreen);
    }

    [Fact]
    public void ScoreFollowsDistanceWithOneHighScoreBannerAndMilestones()
    {
        Run.Start("FirstBlock");
        // With 100 saved as the high score, the banner can be timed as the score passes it.
        GameManager.Instance.gameStats.HighScore = 100;
        Run.Play();
        Run.Do("wait 1");
        // The score shown is the player's z less 2, cut to an int.
        Assert.Equal(((int)Run.Player.z - 2).ToString(), GamePlayGUI.instance.scoreText.text);
        Assert.False(GamePlayGUI.instance.highScoreText.activeSelf);
        // The banner shows by 3.5 s, is gone by 5.1 s, and does not come back a second later.
        Run.Do("wait 2.5");
        Assert.True(GamePlayGUI.instance.highScoreText.activeSelf);
        Run.Do("wait 1.6");
        Assert.False(GamePlayGUI.instance.highScoreText.activeSelf);
        Run.Do("wait 1");
        Assert.False(GamePlayGUI.instance.highScoreText.activeSelf);

        Camera camera = Camera.main;
        // Each milestone z sets the speed and the camera's far plane: 3003 gives 40 and 210, 6003
        // gives 50 and 200, and 14003 gives 65 and 170.
        foreach (var (z, speed, far) in new[] { (3003, 40, 210f), (6003, 50, 200f), (14003, 65, 170f) })
        {
            PlayerScript.instance.transform.position = new Vector3(0, 0, z);
            Run.Do("wait 0.1");
            Assert.Equal(speed, PlayerScript.instance.speed);
            Assert.Equal(far, camera.farClipPlane);
        }
        // The fog range that holds after the last milestone.
        Assert.Equal(100.6f, RenderSettings.fogStartDistance);
        Assert.Equal(145.6f, RenderSettings.fogEndDistance);
    }

    [Fact]
    public void CameraKeepsItsDistanceAndEasesToThePlayersLane()
    {
        Run.Start("FirstBlock");
        Run.Play();
        Run.Do("wait 1");
        Transform camera = Camera.main.transform;
        // The camera keeps 8 behind and 5 above the player.
        Assert.Equal(Run.Player.z - 8, camera.position.z);
        Assert.Equal(5, camera.position.y);
        Run.Do("key RightArrow");
        // The key moves the player's lane at once, but the camera has only begun easing from x 0
        // toward 3.
        Assert.InRange(camera.position.x, 0.01f, 2.9f);
        Run.Do("key UpArrow", "wait 0.3");
        // During the jump the camera rises, but by less than the 5 above the player that it keeps
        // on the ground.
        Assert.InRange(camera.position.y, 5.01f, 4.99f + Run.Player.y);
        Run.Do("wait 3");
        // After 3 s it has settled on the lane at x 3, 5 above and 8 behind.
        Assert.Equal(3, camera.position.x, 0.01f);
        Assert.Equal(5, camera.position.y);
        Assert.Equal(Run.Player.z - 8, camera.position.z);
    }
}
