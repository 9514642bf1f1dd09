// Stand-in for Unity's built-in components (Unity does not run here): boxes for colliders, and
// sound, animation and text that only keep the state that the scripts set.
using System;
using System.Linq;

namespace UnityEngine;

public class Collider : Component
{
    public Vector3 center;
    public Vector3 size = new Vector3(1, 1, 1);

    internal bool Overlaps(Collider other)
    {
        Vector3 d = transform.position + center - other.transform.position - other.center;
        return Math.Abs(d.x) * 2 < size.x + other.size.x && Math.Abs(d.y) * 2 < size.y + other.size.y
            && Math.Abs(d.z) * 2 < size.z + other.size.z;
    }
}

// Grounded at y 0, and never below it.
public class CharacterController : Collider
{
    public bool detectCollisions = true;
    public bool isGrounded => transform.position.y <= 0;

    public void Move(Vector3 motion)
    {
        Vector3 p = transform.position + motion;
        p.y = Math.Max(0, p.y);
        transform.position = p;
    }
}

public class Camera : Component
{
    public float farClipPlane = 1000;
    public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
}

public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

public class Canvas : Component
{
    public RenderMode renderMode;
}

public static class RenderSettings
{
    public static float fogStartDistance, fogEndDistance;
}

// A clip of length 0 plays until it is stopped.
public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Component
{
    public AudioClip clip;
    public float volume = 1;
    public bool mute;
    double end;
    public bool isPlaying => Time.now < end;

    public void Play() => end = clip.length > 0 ? Time.now + clip.length : double.MaxValue;

    public void Stop() => end = 0;
}

public class Animation : Component
{
    // The clip last played; the host prints it.
    public string current;

    public void Play(string animation) => current = animation;
}

public class TextMesh : Component
{
    public string text;
}

public class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName) { }
}
