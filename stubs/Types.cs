// Stand-in for Unity's value types and static services (Unity does not run here): only the
// members that the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => default;
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 back => new Vector3(0, 0, -1);
    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 d = target - current;
        float m = d.magnitude;
        return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
    }

    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion identity => default;
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

    public static int Max(int a, int b) => Math.Max(a, b);

    public static float MoveTowards(float current, float target, float maxDelta) =>
        Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
}

public static class Time
{
    public static float deltaTime;
    public static float timeScale = 1;
    // Scaled time since the start: what Invoke, coroutines and sounds are timed by.
    internal static double now;
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    public static float value => (float)random.NextDouble();

    public static int Range(int min, int max) => random.Next(min, max);
}

public enum KeyCode { None, LeftArrow, RightArrow, UpArrow, DownArrow, Escape }

public static class Input
{
    // The key that the host holds down this frame.
    internal static KeyCode key;

    /// <summary>
    /// True whenever k is the key the host set, with no check that it went down this frame, unlike
    /// Unity's GetKeyDown, which is true only in the frame the key is pressed.
    /// </summary>
    public static bool GetKeyDown(KeyCode k) => k != KeyCode.None && k == key;
}

public static class Application
{
    public static int loadedLevel;
    internal static int pending = -1;

    /// <summary>
    /// Only records the index in pending, while Unity's LoadLevel loads that scene.
    /// </summary>
    public static void LoadLevel(int index) => pending = index;

    public static void Quit() => Engine.quit = true;
}

// Kept as key=value lines in a file of the working folder, so they last from one start to the next.
public static class PlayerPrefs
{
    const string FileName = "PlayerPrefs.txt";
    static Dictionary<string, string> values;

    static Dictionary<string, string> Values => values ??= File.Exists(FileName)
        ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
        : new Dictionary<string, string>();

    public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;

    public static void SetInt(string key, int value) => SetString(key, value.ToString());

    public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string v) ? v : defaultValue;

    /// <summary>
    /// Rewrites the whole file on every set, whereas Unity writes its prefs on quit or on
    /// PlayerPrefs.Save.
    /// </summary>
    public static void SetString(string key, string value)
    {
        Values[key] = value;
        Save();
    }

    public static void DeleteAll()
    {
        Values.Clear();
        Save();
    }

    static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
}
