using UnityEngine;

public class GameOverPopupScript : BaseMenu {
	
	public static GameOverPopupScript instance;
	
	Vector3 displayPosition;
	
	public TextMesh scoreText;
	
	void Awake() {
		// Static reference always points to the most recently awakened popup.
		instance = this;
	}

	void Start () {
		displayPosition = new Vector3(-50,0,0);
		transform.position = displayPosition;
		scoreText.text = "Score\n"+GamePlayGUI.instance.score;
	}
	
	
	
	void RestartButtonClicked() {
		// Restart and main menu both reload the current scene; restart goes straight into a run.
		ScriptDontDestory.Instance.checkFromGameOver = true;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void MainMenuButtonClicked() {
		Application.LoadLevel(Application.loadedLevel);
	}
}
