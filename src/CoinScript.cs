/*
 * Spins a coin every frame. Once the magnet power is on and a CoinCollector trigger touches the
 * coin, it is pulled toward the player at speed units per second.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour
{

    public GameObject coinRenderer;

    private bool moveCoinTowardsPlayer;

    public float speed = 50.0f;
    // Use this for initialization
    void Start()
    {
        moveCoinTowardsPlayer = false;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * 120);

        if (moveCoinTowardsPlayer)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, PlayerScript.instance.transform.localPosition, speed * Time.deltaTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("CoinCollector") && PlayerPowerManager.instance.isMagnetEnabled)
        {
            moveCoinTowardsPlayer = true;
        }
    }

    void OnDisable()
    {
        // Cleared on disable so that a coin reused from the pool does not keep homing.
        moveCoinTowardsPlayer = false;
    }
}
