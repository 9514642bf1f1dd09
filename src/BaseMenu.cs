using UnityEngine;

/// <summary>
/// A menu that MenuManager shows for its state.
/// </summary>
public class BaseMenu : MonoBehaviour
{
    public GameManager.GameState state;
}
