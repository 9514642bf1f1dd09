/*
 * Drives the in-game HUD. Each frame it derives the score from the player's z position and shows
 * it, flashes a high-score label, and at score thresholds raises player speed while tightening the
 * camera clip and fog. Coin pickups update the on-screen coin count and the persistent stats, and
 * the game-over popup is pushed through MenuManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlayGUI : MonoBehaviour
{

    public static GamePlayGUI instance;
    public int score = 0;
    internal int coinsCollected = 0;
    public GameObject highScoreText;
    public Text[] coinsNumber;
    public Text scoreText;
    public Text coinText;

    public GameObject videoAdsPopUp;
    public bool oneTimeShowHighScoreText;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    void disableAdsPopUp()
    {
        videoAdsPopUp.SetActive(false);
    }


    internal void OnCoinCollected()
    {
        if (PlayerPowerManager.instance.isDoubleCoinsEnabled)
        {
            coinsCollected += 2;
        }
        else
        {
            coinsCollected += 1;
        }
        coinText.text = coinsCollected.ToString();
        // The persistent total rises by one per pickup even when double coins adds two to the
        // on-screen count.
        GameManager.Instance.gameStats.CoinsCount += 1;
    }

    bool speedCheck1;
    bool speedCheck2;
    bool speedCheck3;
    bool speedCheck4;
    // Update is called once per frame
    void Update()
    {
        // Score is distance run minus 2, clamped at zero; a z of 1.5 gives 0 and a z of 102.9
        // gives 100.
        score = (int)(PlayerScript.instance.transform.position.z - 2);
        score = Mathf.Max(0, score);

        scoreText.text = score.ToString();

        // The label stays up until highScoreShow runs 1.5 s later and sets the flag that keeps it
        // from reappearing.
        if (score > GameManager.Instance.gameStats.HighScore && !oneTimeShowHighScoreText)
        {
            highScoreText.SetActive(true);
            Invoke("highScoreShow", 1.5f);
        }

        // Each flag makes its threshold apply once; past 14000 all three have fired in order,
        // leaving the speed at 65.
        if (score > 3000 && speedCheck1 == false)
        {
            PlayerScript.instance.speed = 40;
            GamePlayManager.instance.mainCamera.GetComponent<Camera>().farClipPlane = 210f;
            speedCheck1 = true;
        }
        if (score > 6000 && speedCheck2 == false)
        {
            PlayerScript.instance.speed = 50;
            GamePlayManager.instance.mainCamera.GetComponent<Camera>().farClipPlane = 200f;
            speedCheck2 = true;
        }
        if (score > 14000 && speedCheck3 == false)
        {
            PlayerScript.instance.speed = 65;
            GamePlayManager.instance.mainCamera.GetComponent<Camera>().farClipPlane = 170f;
            RenderSettings.fogStartDistance = 100.6f;
            RenderSettings.fogEndDistance = 145.6f;
            speedCheck3 = true;
        }
    }
    public void highScoreShow()
    {
        highScoreText.SetActive(false);
        oneTimeShowHighScoreText = true;
    }

    internal void ShowGameOverPopup()
    {
        MenuManager.Instance.PushMenu(GameManager.GameState.GameOver);
    }
}
