using UnityEngine;
using UnityEngine.UI;

public class HudController : BaseMenu
{
    public static HudController Instance;
    public Image doubleTapPowerBar;
    public GameObject doubleTapPopUp;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Rides the unicorn when one is owned; else pauses and opens the popup that sells it.
    /// </summary>
    public void DoubleTap()
    {
        if (GameManager.Instance.gameStats.UnicornPurchase > 0)
        {
            PlayerPowerManager.instance.UnicornRun();
        }
        else
        {
            Time.timeScale = 0;
            doubleTapPopUp.SetActive(true);
        }
    }
}
