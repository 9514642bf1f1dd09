/*
 * Holds the shared run settings and the lasting stats behind the static Instance set in Awake,
 * records the state of the menu that MenuManager last showed, and on Escape opens the exit popup.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum GameState
    {
        MainMenu,
        CharacterSelection,
        HUDController,
        GameOver,
        STORE,
        ExitPopUp
    }

    public static GameManager Instance;
    public float[] lanePositions;
    public float gapBetweenCoins;
    public GameStats gameStats = new GameStats();
    public GameState currentState;
    public bool isExitCall;

    private void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // The back key opens the exit popup once; its No button clears isExitCall.
        if (Input.GetKeyDown(KeyCode.Escape) && !isExitCall)
        {
            isExitCall = true;
            MenuManager.Instance.PushMenu(GameState.ExitPopUp);
        }
    }
}
