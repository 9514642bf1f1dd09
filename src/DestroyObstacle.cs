/*
 * Once per second while enabled, checks whether the object has fallen behind the main camera in z
 * and, if so, deactivates its parent so the pooled obstacle can be handed out again.
 */
using UnityEngine;

public class DestroyObstacle : MonoBehaviour
{

    // Use this for initialization
    void OnEnable()
    {
        InvokeRepeating("CheckForCameraPosition", 1.0f, 1.0f);
    }

    void OnDisable()
    {
        CancelInvoke("CheckForCameraPosition");
    }

    void CheckForCameraPosition()
    {
        if (transform.position.z < Camera.main.transform.position.z)
        {
            transform.parent.gameObject.SetActive(false);
        }
    }
}
