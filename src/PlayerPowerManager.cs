/*
 * Runs the player's timed powers. Touching an object tagged Magnet, DoubleCoins or Jetpack sets
 * its flag, schedules the matching Off method by name after powerTime, lets PowerUpGenerator place
 * another and destroys the pickup. The unicorn run, bought one use at a time, counts down in
 * Update, drains the HUD's power bar and hides the unicorn at zero.
 */
using UnityEngine;

public class PlayerPowerManager : MonoBehaviour
{
    public static PlayerPowerManager instance;
    public bool isMagnetEnabled;
    public bool isDoubleCoinsEnabled;
    public bool isJetpackEnabled;
    /// <summary>
    /// Set by JetpackOff and cleared on the next frame the controller is grounded, so it marks the
    /// fall after the jetpack.
    /// </summary>
    public bool isJetPackJustTurnedOff;
    public bool isUnicornRunPower;
    public float powerTime = 10;
    public float unicornTime = 10;
    private float unicornTimeLeft;

    private void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (isJetPackJustTurnedOff && PlayerScript.instance.controller.isGrounded)
        {
            isJetPackJustTurnedOff = false;
        }
        if (!isUnicornRunPower)
        {
            return;
        }
        // The unicorn run empties the power bar over its time.
        unicornTimeLeft -= Time.deltaTime;
        // With unicornTime 10, after 4 seconds the bar shows 6/10 = 0.6.
        HudController.Instance.doubleTapPowerBar.fillAmount = unicornTimeLeft / unicornTime;
        if (unicornTimeLeft <= 0)
        {
            isUnicornRunPower = false;
            PlayerScript.instance.unicornFBX.SetActive(false);
            PlayerAnimationController.instance.OnUnicornRunDisable();
        }
    }

    internal void UnicornRun()
    {
        if (isUnicornRunPower)
        {
            return;
        }
        // Spends one owned unicorn; a call while a run is on returns above and spends nothing.
        GameManager.Instance.gameStats.UnicornPurchase--;
        isUnicornRunPower = true;
        unicornTimeLeft = unicornTime;
        PlayerScript.instance.unicornFBX.SetActive(true);
        PlayerScript.instance.unicornFBX.GetComponent<Animation>().Play("Run");
    }

    /// <summary>
    /// A power-up touched turns its power on for powerTime; another of the same kind starts the time again.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Magnet"))
        {
            isMagnetEnabled = true;
        }
        else if (other.CompareTag("DoubleCoins"))
        {
            isDoubleCoinsEnabled = true;
        }
        else if (other.CompareTag("Jetpack"))
        {
            isJetpackEnabled = true;
        }
        else
        {
            return;
        }
        // The Off method's name comes from the tag, so Magnet schedules MagnetOff.
        CancelInvoke(other.tag + "Off");
        Invoke(other.tag + "Off", powerTime);
        PowerUpGenerator.instance.isPowerOnScreen = false;
        Destroy(other.gameObject);
    }

    void MagnetOff()
    {
        isMagnetEnabled = false;
    }

    void DoubleCoinsOff()
    {
        isDoubleCoinsEnabled = false;
    }

    void JetpackOff()
    {
        isJetpackEnabled = false;
        isJetPackJustTurnedOff = true;
    }
}
