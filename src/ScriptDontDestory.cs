using UnityEngine;

/// <summary>
/// One copy lasts across reloads; the copy that each reload builds again removes itself.
/// </summary>
public class ScriptDontDestory : MonoBehaviour
{
    public static ScriptDontDestory Instance;
    public bool checkFromGameOver;

    private void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
