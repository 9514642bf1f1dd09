// Stand-in for Unity's UI (Unity does not run here): text and images that only keep their state.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

public class Image : Component
{
    public float fillAmount = 1;
}
