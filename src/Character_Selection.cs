/*
 * Runs a character-select menu with two preview objects. Next and Previous move count between 0
 * and 1 and show the matching preview; for index 1 they swap the select button for a coin button
 * unless the "Purchase" pref is 1. Play records the chosen index in gameStats.PlayerSelect, spends
 * character1Cost coins the first time index 1 is played, and starts a run through
 * GamePlayCallBack. Without enough coins, a not-enough-coins message appears for half a second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Character_Selection : BaseMenu {

	/// <summary>
	/// Character previews indexed by count; only entries 0 and 1 are toggled here.
	/// </summary>
	public GameObject[] playerSelect;
	private int _currentPlayerSelected;
	public GameObject selectBtn;
	public GameObject coinBtn;
	public GameObject notEnoughCoin;
	/// <summary>
	/// Index of the character currently shown; it is reset to 0 on every enable.
	/// </summary>
	int count;
	public int character1Cost;
	public int character2Cost;
	public Text charcCoinText;
	public Text coinText;
	bool done;
	// Use this for initialization
	void OnEnable() {
		// Switches the main canvas to screen-space camera rendering whenever this menu opens.
		GamePlayManager.instance.mainCanvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
		// Reopening the menu always returns to the first character with its select button visible.
		count = 0;
		playerSelect[0].gameObject.SetActive(true);
		playerSelect[1].gameObject.SetActive(false);
		selectBtn.SetActive (true);
	}
	void Start () {
		coinText.text =""+ GameManager.Instance.gameStats.CoinsCount;
	}
	

	public void OnButtonPress(string btn)
	{
		done = false;
		if(btn == "Next")
		{			
			// Next stops at 1, so pressing it again on the second character only re-shows that
			// character.
			if(count < 1)
			{
				count++;
			}
			if(count == 0) 
			{
				playerSelect[0].gameObject.SetActive(true);
				playerSelect[1].gameObject.SetActive(false);
				selectBtn.SetActive (true);
			}
			if(count == 1)	
			{
				playerSelect[0].gameObject.SetActive(false);
				playerSelect[1].gameObject.SetActive(true);
				// Any value other than 1 counts as locked, including an unset pref, since GetInt
				// returns 0 by default.
				if(PlayerPrefs.GetInt("Purchase") != 1)
				{
					selectBtn.SetActive (false);
					coinBtn.SetActive(true);
					charcCoinText.text = ""+character1Cost;
				}
				else
				{
					
					selectBtn.SetActive (true);
					coinBtn.SetActive(false);
				}
				if(count >= 2)
				{
					count = 2;
				}
			}
		}
		if(btn == "Previous")
		{
			if(count > 0)
			{
				count--;
			}
			if(count == 0) 
			{
				playerSelect[0].gameObject.SetActive(true);
				playerSelect[1].gameObject.SetActive(false);
				selectBtn.SetActive (true);
			}
			if(count == 1)	
			{
				playerSelect[0].gameObject.SetActive(false);
				playerSelect[1].gameObject.SetActive(true);
				if(PlayerPrefs.GetInt("Purchase") != 1)
				{
					selectBtn.SetActive (false);
					coinBtn.SetActive(true);
					charcCoinText.text = ""+character1Cost;
				}
				else
				{
					selectBtn.SetActive (true);
					coinBtn.SetActive(false);
				}
			}
			if(count <= 0)
			{
				count = 0;
			}
		
		}
		if(btn == "Play")
		{

			if(count==0)
			{
				GameManager.Instance.gameStats.PlayerSelect = 0;
				GamePlayCallBack();
			}
			if(count==1)
			{
				
				if(PlayerPrefs.GetInt("Purchase") == 1 )
				{

					GamePlayCallBack();

					GameManager.Instance.gameStats.PlayerSelect = 1;
				}

				// Runs only if the branch above did not, because the pref is still not 1 here. For
				// example, with 500 coins and a cost of 200, 300 coins remain and the pref becomes
				// 1, which unlocks the character for later sessions.
				if(GameManager.Instance.gameStats.CoinsCount >= character1Cost && PlayerPrefs.GetInt("Purchase") !=1)
				{
					GameManager.Instance.gameStats.CoinsCount -= character1Cost;
					GamePlayCallBack ();
					PlayerPrefs.SetInt("Purchase",1);

					GameManager.Instance.gameStats.PlayerSelect = 1;
				}
				
				// This check runs after the purchase, so a successful buy has already set the pref
				// to 1 and skips the message.
				if(PlayerPrefs.GetInt("Purchase") != 1 && GameManager.Instance.gameStats.CoinsCount < character1Cost)
				{
					notEnoughCoin.SetActive(true);
					// Hides the message again after half a second.
					Invoke ("disableNotEnoughCoin", 0.5f);
				}
			}
			if(count ==2)
			{

				if(PlayerPrefs.GetInt("Purchase2") == 1 )
				{

					GamePlayCallBack();

					GameManager.Instance.gameStats.PlayerSelect = 2;
				}
				if(GameManager.Instance.gameStats.CoinsCount >= character2Cost && PlayerPrefs.GetInt("Purchase2") !=1)
				{
					GamePlayCallBack();
					GameManager.Instance.gameStats.CoinsCount -= character2Cost;
					PlayerPrefs.SetInt("Purchase2",1);
					GameManager.Instance.gameStats.PlayerSelect = 2;
				}
				
				if(PlayerPrefs.GetInt("Purchase2") != 1 && GameManager.Instance.gameStats.CoinsCount < character2Cost)
				{
					notEnoughCoin.SetActive(true);
					Invoke ("disableNotEnoughCoin", 0.5f);
				}
			}
		}
		
	}
	
	public void HomeBtn()
	{
		MenuManager.Instance.PushMenu (GameManager.GameState.MainMenu);
	}

	void disableNotEnoughCoin()
	{
		notEnoughCoin.SetActive(false);
	}

	/// <summary>
	/// Starts the platform logic, enables the player object and pushes the HUD menu.
	/// </summary>
	void GamePlayCallBack()
	{
		PlatformManager.instance.gameStartFunction ();
		GamePlayManager.instance.player.SetActive (true);
		MenuManager.Instance.PushMenu (GameManager.GameState.HUDController);
	}
}
