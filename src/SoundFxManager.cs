/*
 * Gives other scripts the coin and jump sound sources through the static instance.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour
{
    public static SoundFxManager instance;
    public AudioSource coinCollectSound;
    public AudioSource jumpSound;

    private void Awake()
    {
        instance = this;
    }
}
