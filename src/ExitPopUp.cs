using UnityEngine;

public class ExitPopUp : BaseMenu {

	// Use this for initialization
	void Start () {

		// Shows an interstitial ad once, when this popup starts.
		ConsoliAds.Instance.ShowInterstitial (3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void YesButton()
	{
		Application.Quit ();
	}

	public void NoButton()
	{

		MenuManager.Instance.PopMenu ();
		GameManager.Instance.isExitCall = false;
	
	}




}
