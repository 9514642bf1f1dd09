using UnityEngine;

public class PowerUpGenerator : MonoBehaviour
{
    public static PowerUpGenerator instance;
    public GameObject[] powerUps;
    public bool isPowerOnScreen;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Places a random power-up at pos unless one is already on screen.
    /// </summary>
    internal void GenerateRandomPower(Vector3 pos)
    {
        if (isPowerOnScreen)
        {
            return;
        }
        Instantiate(powerUps[Random.Range(0, powerUps.Length)], pos, Quaternion.identity);
        isPowerOnScreen = true;
    }
}
