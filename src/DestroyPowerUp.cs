/*
 * Once per second, destroys the parent power-up after it falls behind the main camera and clears
 * PowerUpGenerator's isPowerOnScreen flag.
 */
using UnityEngine;

public class DestroyPowerUp : MonoBehaviour
{
    void Start()
    {
        InvokeRepeating("CheckForCameraPosition", 1.0f, 1.0f);
    }

    private void CheckForCameraPosition()
    {
        if (transform.position.z < Camera.main.transform.position.z)
        {
            PowerUpGenerator.instance.isPowerOnScreen = false;
            Destroy(transform.parent.gameObject);
        }
    }
}
