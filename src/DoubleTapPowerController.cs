/*
 * Sells unicorn power-up units at 300 coins each, tracked in gameStats.UnicornPurchase and
 * CoinsCount. Start fills the coin and owned-count labels and decides whether the buy button
 * shows. DoubleTapBuyerCallBack spends coins and refreshes the labels here and on MainMenuScreen.
 * Closing the popup sets Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleTapPowerController : MonoBehaviour {
	public int doubletapPowerCost;
	public Text coinsText;
	public Text doublePowerText;
	public GameObject notEnoghCoins;
	public GameObject coinBtn;
	// Use this for initialization
	void Start () {

		coinsText.text = ""+GameManager.Instance.gameStats.CoinsCount;

		// Hides the buy button only when coins are under 300 and none are owned. For example, 250
		// coins with 0 owned hides it, while 250 coins with 1 owned shows it.
		if(GameManager.Instance.gameStats.CoinsCount < 300 && GameManager.Instance.gameStats.UnicornPurchase <1)
		{
			doublePowerText.text = ""+GameManager.Instance.gameStats.UnicornPurchase;
			coinBtn.SetActive(false);
		}
		else
		{
			doublePowerText.text = ""+GameManager.Instance.gameStats.UnicornPurchase;
			coinBtn.SetActive(true);
		}
	}

	public void DoubleTapBuyerCallBack()
	{

		if(GameManager.Instance.gameStats.CoinsCount >= 300)
		{
			GameManager.Instance.gameStats.CoinsCount -= 300;
			GameManager.Instance.gameStats.UnicornPurchase ++;
			doublePowerText.text = ""+GameManager.Instance.gameStats.UnicornPurchase;
			coinsText.text = ""+ GameManager.Instance.gameStats.CoinsCount;
			// The main menu's owned-count label is refreshed only in the MainMenu state, but its
			// coin label is always refreshed.
			if(GameManager.Instance.currentState == GameManager.GameState.MainMenu)
			{
				MainMenuScreen.Instance.unicornPurchaseNo.text = ""+GameManager.Instance.gameStats.UnicornPurchase;
			}

			MainMenuScreen.Instance.lifeTimecoins [0].text =""+GameManager.Instance.gameStats.CoinsCount;
			
		}
		else
		{
			// A failed buy only hides the button.
			coinBtn.SetActive(false);
		}
	}

	public void StoreBtnCallBack()
	{
		MenuManager.Instance.PushMenu (GameManager.GameState.STORE);
	}

	public void CloseNotEnoughCoinDisable()
	{
		notEnoghCoins.SetActive(false);
	}

	public void closeDoubleTapPopUp()
	{
		// Restores normal time flow before hiding the popup.
		Time.timeScale = 1f;
		gameObject.SetActive(false);
	}
}
