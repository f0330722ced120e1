/*
 * Singleton pause screen that is hidden at Start. Its button handlers show or hide it, pass
 * settings requests to UI_Settings, and unpause or quit through Game_Manager.
 */
using UnityEngine;

public class UI_Pause : MonoBehaviour {

	public static UI_Pause screen;

	public GameObject mainScreen;
	public GameObject settings;

	void Awake () {
		if (screen == null) {
			screen = this;
		}
		else {
			Destroy(gameObject);
		}
	}
	
	void Start () {
		mainScreen.SetActive(false);
	}

	public void display() {
		// Only shows the screen; it does not pause the game itself.
		mainScreen.SetActive(true);
	}
	
	public void hide() {
		mainScreen.SetActive(false);
	}
	
	public void showSettings() {
		UI_Settings.settings.display();
	}
	
	public void hideSettings() {
		UI_Settings.settings.hide();
	}
	
	public void unPause() {
		Game_Manager.manager.unpauseGame();
	}
	
	public void quit() {
		Game_Manager.manager.closeGame();
	}

}
