/*
 * Once per second, checks whether this marker is behind the main camera in z and, if so, has
 * PlatformManager move its parent platform ahead.
 */
using UnityEngine;

public class DestroyPointOnPlatform : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("CheckForCameraPosition", 1.0f, 1.0f);
    }

    public void CheckForCameraPosition()
    {
        if (transform.position.z < Camera.main.transform.position.z)
        {
            PlatformManager.instance.RePosition(transform.parent);
        }
    }
}
