using UnityEngine;

public class CameraFollowScript : MonoBehaviour
{

    // The target we are following
    public Transform target;
    // The distance in the x-z plane to the target
    private float distance;
    // the height we want the camera to be above the target
    private float height;

    private float currentHeight;

    private float currentXPos;
    private float currentBaseHeight;
    public float baseHeight;

    public Transform lerpHeight;

    public Transform lerpBase;

    [AddComponentMenu("Camera-Control/Smooth Follow")]
    public float horizontalSpeed = 2.0f;
    // Use this for initialization
    void Awake()
    {
        // Calculate the current distance
        height = transform.position.y;
        // Captured once from the scene layout; the camera keeps this z offset from the target for
        // the rest of the run.
        distance = transform.position.z - target.position.z;

        currentHeight = height;
    }
    // Update is called once per frame
    void LateUpdate()
    {
        if (GameManager.Instance.currentState == GameManager.GameState.HUDController)
        {
            // Early out if we don't have a target
            if (!target)
            {
                return;
            }


            currentXPos = Mathf.Lerp(currentXPos, target.position.x, horizontalSpeed * Time.deltaTime);

            baseHeight = Mathf.Lerp(baseHeight, target.position.y, horizontalSpeed * Time.deltaTime);
            // On the ground or with the jetpack the base height snaps to the target instead of
            // easing, so the camera never lags while landing or flying.
            if (PlayerScript.instance.controller.isGrounded || PlayerPowerManager.instance.isJetpackEnabled)
            {
                baseHeight = target.transform.position.y;
            }
            if (PlayerPowerManager.instance.isJetPackJustTurnedOff)
            {
                baseHeight = target.transform.position.y;
            }


            // Caps vertical travel at 50 units per second, smoothing the snaps made just above.
            currentBaseHeight = Mathf.MoveTowards(currentBaseHeight, baseHeight, 50 * Time.deltaTime);
            transform.position = new Vector3(currentXPos, currentHeight + currentBaseHeight, target.position.z + distance);
        }
    }
}
