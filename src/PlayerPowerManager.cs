using UnityEngine;

public class PlayerPowerManager : MonoBehaviour
{
    public static PlayerPowerManager instance;
    public bool isMagnetEnabled;
    public bool isDoubleCoinsEnabled;
    public bool isJetpackEnabled;
    public bool isJetPackJustTurnedOff;
    public bool isUnicornRunPower;
    public float powerTime = 10;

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
