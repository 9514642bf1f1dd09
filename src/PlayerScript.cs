using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public static PlayerScript instance;
    public CharacterController controller;
    public float speed = 30;
    public bool isRolling;
    public GameObject playerFBX;
    public GameObject unicornFBX;

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        // The first frame of a run starts it.
        if (Game.gameState == Game.GameState.Start)
        {
            GamePlayManager.instance.StartGame();
            PlayerAnimationController.instance.PlayRunAnimation();
        }
        if (Game.gameState != Game.GameState.Playing)
        {
            return;
        }
        controller.Move(new Vector3(0, 0, speed * Time.deltaTime));
    }
}
