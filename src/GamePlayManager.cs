/*
 * Runs the top-level play session. On Start it hides the player, and when returning from game over
 * it restarts the platforms, shows the player and pushes the HUD at once; it then sets the game
 * state to Start and sets up the music and sound muting. StartGame and GameIsOver move the state
 * forward and ignore repeat calls. GameIsOver records the high score before the game-over popup
 * appears one second later.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public static GamePlayManager instance;
    public GameObject mainCanvas;
    public GameObject mainCamera;
    private Vector3 pos;

    public int firstTimeSaveCoins;

    public GameObject player;

    public GameObject playerSaveParticle;
    public bool checkSaveMe;
    private GamePlayManager() { }

    /// <summary>
    /// Falls back to searching the scene when accessed before Awake has set instance.
    /// </summary>
    public static GamePlayManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<GamePlayManager>();
            }
            return instance;
        }
    }
    void Awake()
    {
        instance = this;
    }

    void Start()
    {

		player.SetActive(false);
        if (ScriptDontDestory.Instance.checkFromGameOver)
        {
            PlatformManager.instance.gameStartFunction();
            instance.player.SetActive(true);
            ScriptDontDestory.Instance.checkFromGameOver = false;
            MenuManager.Instance.PushMenu(GameManager.GameState.HUDController);
        }

        Game.gameState = Game.GameState.Start;
        SoundManager.Instance.BGM.volume = 1f;
        SoundManager.Instance.otherLoop.Stop();
        SoundManager.Instance.Play_BGM(SoundManager.Instance.bgm);
        // The sound setting is stored as a string, so only the exact text "False" mutes the coin
        // and jump effects.
        if (GameManager.Instance.gameStats.IsSoundOn == "False")
        {
            SoundFxManager.instance.coinCollectSound.mute = true;
            SoundFxManager.instance.jumpSound.mute = true;
        }
        else
        {
            SoundFxManager.instance.coinCollectSound.mute = false;
            SoundFxManager.instance.jumpSound.mute = false;
        }
    }

    public void PlayerCollider()
    {
        // Re-enables collision detection on the player's CharacterController one second after this
        // call.
        Invoke("PlayerColliderOn", 1);
    }

    void PlayerColliderOn()
    {
        player.GetComponent<CharacterController>().detectCollisions = true;
    }

    internal void StartGame()
    {
        if (Game.gameState == Game.GameState.Playing)
        {
            return;
        }

        Game.gameState = Game.GameState.Playing;
    }

    internal void GameIsOver()
    {
        if (Game.gameState == Game.GameState.GameOver)
        {
            return;
        }
        Game.gameState = Game.GameState.GameOver;
        // Keeps the larger of the stored high score and this run's score.
        GameManager.Instance.gameStats.HighScore = Mathf.Max(GameManager.Instance.gameStats.HighScore, GamePlayGUI.instance.score);

        GamePlayGUI.instance.Invoke("ShowGameOverPopup", 1.0f);
    }
}
