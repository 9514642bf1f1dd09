/*
 * On a mouse click over this object's collider, plays the optional click sound and calls
 * methodToInvoke by name on scriptToCall after 0.2 s.
 */
using UnityEngine;

public class MyButtonScript : MonoBehaviour
{
    public MonoBehaviour scriptToCall;
    public string methodToInvoke;
    public AudioSource soundOnClick;

    void Start()
    {
    }

    void OnMouseDown()
    {
        if (scriptToCall == null)
        {
            return;
        }

        if (soundOnClick != null)
        {
            soundOnClick.Play();
        }

        scriptToCall.Invoke(methodToInvoke, 0.2f);
    }
}
