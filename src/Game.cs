/// <summary>
/// The state of the current run.
/// </summary>
public static class Game
{
    public enum GameState
    {
        Start,
        Playing,
        GameOver
    }

    public static GameState gameState;
}
