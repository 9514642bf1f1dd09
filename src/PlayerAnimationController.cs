/*
 * Restores the player's run animation when a power state ends, using PlayerScript's model
 * references and PlayerPowerManager's flags. Both methods do nothing outside the Playing state,
 * and neither plays Run while the jetpack is enabled.
 */
using UnityEngine;

public class PlayerAnimationController : MonoBehaviour
{
    public static PlayerAnimationController instance;
    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
    }

    public void PlayRunAnimation()
    {
        // Clears the rolling flag before the state check, so it is reset even when the game is not
        // playing.
        PlayerScript.instance.isRolling = false;

        if (Game.gameState != Game.GameState.Playing)
        {
            return;
        }

        if (PlayerPowerManager.instance.isUnicornRunPower && !PlayerPowerManager.instance.isJetpackEnabled)
        {
            PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Run");
            PlayerScript.instance.unicornFBX.gameObject.SetActive(false);
        }

        // Both branches play Run and hide the unicorn model; only this one also resets the local
        // rotation.
        if (!PlayerPowerManager.instance.isUnicornRunPower && !PlayerPowerManager.instance.isJetpackEnabled)
        {
            PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Run");
            PlayerScript.instance.unicornFBX.gameObject.SetActive(false);
            transform.localRotation = Quaternion.identity;
        }
    }

    internal void OnUnicornRunDisable()
    {
        if (Game.gameState != Game.GameState.Playing)
        {
            return;
        }

        if (PlayerPowerManager.instance.isJetpackEnabled)
        {
            return;
        }

        PlayerScript.instance.playerFBX.GetComponent<Animation>().Play("Run");
        HudController.Instance.doubleTapPowerBar.fillAmount = 1;
    }
}
