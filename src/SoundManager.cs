/*
 * Holds the music sources behind a static Instance; Play_BGM puts the given clip on the BGM source
 * and starts it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager Instance;
    public AudioSource BGM;
    public AudioSource otherLoop;
    public AudioClip bgm;

    private void Awake()
    {
        Instance = this;
    }

    public void Play_BGM(AudioClip clip)
    {
        BGM.clip = clip;
        BGM.Play();
    }
}
