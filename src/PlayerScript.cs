/*
 * Moves the runner while Game.gameState is Playing: arrow keys pick one of three lanes, jump or
 * start a roll, gravity pulls it back to the ground, the jetpack holds it at a set height, and the
 * CharacterController carries it forward at speed. In the Start state it first shows the chosen
 * character and calls GamePlayManager.StartGame, and its triggers collect coins and end the run on
 * obstacles.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public static PlayerScript instance;
    public CharacterController controller;
    public float speed = 30;
    public bool isRolling;
    public GameObject[] characters;
    public GameObject playerFBX;
    public GameObject unicornFBX;
    public float jumpSpeed = 20;
    public float gravity = 60;
    public float jetpackHeight = 8;
    public float rollTime = 0.6f;
    private int lane = 1;
    private float verticalSpeed;

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        // The first frame of a run starts it with the chosen character.
        if (Game.gameState == Game.GameState.Start)
        {
            // PlayerSelect is an index into characters; with nothing stored it is 0, the first
            // character.
            playerFBX = characters[GameManager.Instance.gameStats.PlayerSelect];
            foreach (GameObject character in characters)
            {
                character.SetActive(character == playerFBX);
            }
            GamePlayManager.instance.StartGame();
            PlayerAnimationController.instance.PlayRunAnimation();
        }
        if (Game.gameState != Game.GameState.Playing)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) && lane > 0)
        {
            lane--;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow) && lane < 2)
        {
            lane++;
        }
        // While grounded the speed rests at 0; in the air it drops by gravity each frame. A jump
        // sets 20, so with gravity 60 it peaks about 20²/(2·60) ≈ 3.3 units up after a third of a
        // second.
        verticalSpeed = controller.isGrounded ? 0 : verticalSpeed - gravity * Time.deltaTime;
        if (Input.GetKeyDown(KeyCode.UpArrow) && controller.isGrounded)
        {
            verticalSpeed = jumpSpeed;
            SoundFxManager.instance.jumpSound.Play();
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) && !isRolling)
        {
            isRolling = true;
            playerFBX.GetComponent<Animation>().Play("Roll");
            PlayerAnimationController.instance.Invoke("PlayRunAnimation", rollTime);
        }
        float rise = verticalSpeed * Time.deltaTime;
        // The jetpack holds the player at its height, over the trains.
        if (PlayerPowerManager.instance.isJetpackEnabled)
        {
            verticalSpeed = 0;
            rise = jetpackHeight - transform.position.y;
        }
        // x is the whole gap to the lane's position, so a lane change lands in one frame; z is
        // speed·deltaTime, 30/60 = 0.5 per frame at time scale 1.
        controller.Move(new Vector3(GameManager.Instance.lanePositions[lane] - transform.position.x, rise, speed * Time.deltaTime));
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Coin>())
        {
            GamePlayGUI.instance.OnCoinCollected();
            SoundFxManager.instance.coinCollectSound.Play();
            other.gameObject.SetActive(false);
        }
        if (other.CompareTag("Obstacle"))
        {
            GamePlayManager.instance.GameIsOver();
        }
    }
}
