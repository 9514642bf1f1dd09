using UnityEngine.UI;

public class HudController : BaseMenu
{
    public static HudController Instance;
    public Image doubleTapPowerBar;

    private void Awake()
    {
        Instance = this;
    }
}
