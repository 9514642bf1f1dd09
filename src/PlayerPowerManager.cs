using UnityEngine;

public class PlayerPowerManager : MonoBehaviour
{
    public static PlayerPowerManager instance;
    public bool isMagnetEnabled;
    public bool isDoubleCoinsEnabled;
    public bool isJetpackEnabled;
    public bool isJetPackJustTurnedOff;
    public bool isUnicornRunPower;

    private void Awake()
    {
        instance = this;
    }
}
