/*
 * Backs a settings menu whose handlers forward quality, volume, mouse sensitivity and save
 * requests to GameCore.core. The label shows only the X sensitivity. Start fills the label and
 * then hides the widget, so the menu begins closed.
 */
using UnityEngine;

public class UI_Settings : MonoBehaviour {

//Variables_______________________________________________________________
	public GameObject widget;
	public static UI_Settings settings;
	public UILabel sensitivity;
//________________________________________________________________________


	void Start () {
		sensitivity.text = ((int)GameCore.core.getMouseSensitivity().x).ToString();
		hide(); //because we want to start the game with out menu hidden
	}


	void Awake () {
		// The first instance to wake becomes the shared settings. Any later instance destroys its
		// whole GameObject, so only one menu of this kind remains.
		if (settings == null) {
			settings = this;
		} else {
			Destroy(this.gameObject);
		}
	}


	public void hide () {
		widget.SetActive(false);
	}


	public void display () {
		widget.SetActive(true);
	}


	public void setHighQ () {
		GameCore.core.setGraphicsHigh();
	}


	public void setDefaultQ () {
		GameCore.core.setGraphicsDefault();
	}


	public void setDefaultL () {
		GameCore.core.setGraphicsLow();
	}


	public void setVolume (float volume) {
		GameCore.core.setVolume(volume);
		GameCore.core.applyVolume();
	}


	public void incrementMouseX () {
		GameCore.core.setMouseX(GameCore.core.getMouseSensitivity().x + 1f);
		// Each step moves X by exactly 1, and the label truncates the value, so 14.7 shows as 14.
		sensitivity.text = ((int)GameCore.core.getMouseSensitivity().x).ToString();
	}


	public void incrementMouseY () {
		GameCore.core.setMouseY(GameCore.core.getMouseSensitivity().y + 1f);
	}


	public void decrementMouseX () {
		GameCore.core.setMouseX(GameCore.core.getMouseSensitivity().x - 1f);
		sensitivity.text = ((int)GameCore.core.getMouseSensitivity().x).ToString();
	}


	public void decrementMouseY () {
		GameCore.core.setMouseY(GameCore.core.getMouseSensitivity().y - 1f);
	}


	public void applySettings () {
		GameCore.core.applySettings();
		GameCore.core.saveSettings();
	}
}
