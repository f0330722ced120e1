using UnityEngine;

public static class Defaults {

	//Player Defaults
	public static float PLAYER_HEALTH = 300.0f;
	public static float PLAYER_REGEN  = 3.0f;
	public static float PLAYER_MULTIPLIER = 1.0f;
	public static float BUFF_TIME = 20.0f;
	//Fountain Defaults
	public static float FOUNTAIN_INTENSITY = 8.0f;
	public static float FOUNTAIN_LIGHT_DECAY_RATE = 0.2f;
	//Boss Defaults
	public static float BOSS_METEOR_DMG = 15.0f;
	public static float BOSS_LASER_DOT = 10.0f;
}

public class GameCore : MonoBehaviour {
	
	public bool pauseTime = true;
	
	//Singleton pattern, only one core exists
	public static GameCore core;
	
	private bool pauseState;
	
	//Audio
	private float volume;
	
	//Mouse Sensitivity
	private float mouseSensitivityX;
	private float mouseSensitivityY;
	//Graphics
	private int quality;
	
	public GameCore() {
		
	}
	
	//Create the singleton/updgrade old instances to this one
	private void Awake() {
		//Only one core exists, if a core doesn't exist, then make this one the core
		if (core == null) {
			core = this;	
			DontDestroyOnLoad(gameObject);	//Make sure it persists onto scenes
			loadSettings();					//Preload settings
			applySettings();				//Apply settings
		}
		else {
			if (core != this) {
				Destroy (gameObject);
			}
		}

	}
	
	//Check if the game is paused
	public bool isGamePaused() {
		return pauseState;
	}
	//Check if the game is running
	public bool isGameRunning() {
		return !pauseState;
	}
	
	//Pause the game
	public void pauseGame() {
		pauseState = true;
		pauseGameEngine ();
		
	}
	//Resume the game (normal game state)
	public void resumeGame() {
		pauseState = false;
		pauseGameEngine ();
	}
	//Set the pause state
	public void setPauseState(bool newState) {
		pauseState = newState;
		pauseGameEngine ();
	}
	
	//Toggle between pause and resume
	public void togglePause() {
		pauseState = !pauseState;
		pauseGameEngine ();
	}
	//Pause game/resume game core method
	private void pauseGameEngine() {
		
		//Only if cores are allowed to pause the game
		if (pauseTime) {
			//Pause
			if (pauseState) {
				Time.timeScale = 0.0f;	//Freeze time
			}
			//Resume
			else {
				Time.timeScale = 1.0f;	//Update time
			}
		}
	}
	
	public void mute() {
		AudioListener.volume = 0.0f;
	}
	
	public void unmute() {
		AudioListener.volume = volume;
	}
	public void setVolume(float newVolume) {
		volume = newVolume;
	}
	public void applyVolume() {
		AudioListener.volume = volume;
	}
	
	public void setGraphicsLow() {
		quality = 0;
		QualitySettings.SetQualityLevel (0, true);
	}
	public void setGraphicsDefault() {
		quality = 3;
		QualitySettings.SetQualityLevel (3,true);
	}
	public void setGraphicsHigh() {
		quality = 4;
		QualitySettings.SetQualityLevel (4, true);
	}
	public void setGraphicsBeautiful() {
		quality = 5;
		QualitySettings.SetQualityLevel (5, true);
	}
	
	//Save settings
	public void saveSettings() {
		PlayerPrefs.SetFloat ("Volume", volume);
		PlayerPrefs.SetInt ("Quality", quality);
		PlayerPrefs.SetFloat ("Mouse Sensitivity X", mouseSensitivityX);
		PlayerPrefs.SetFloat ("Mouse Sensitivity Y", mouseSensitivityY);
	}
	//Load settings from the saved preferences
	public void loadSettings() {
		//If saved data exists
		if (PlayerPrefs.HasKey ("Volume")) {
			volume = PlayerPrefs.GetFloat ("Volume");
			quality = PlayerPrefs.GetInt ("Quality");
			mouseSensitivityX = PlayerPrefs.GetFloat ("Mouse Sensitivity X");
			mouseSensitivityY = PlayerPrefs.GetFloat ("Mouse Sensitivity Y");
		}
		//If saved data doesn't exist, load the defaults
		else {
			loadDefaultSettings();
		}
	}
	//Load defaults values
	public void loadDefaultSettings() {
		volume = 1.0f;					//Full volume
		quality = 3;					//Medium quality
		mouseSensitivityX = 15.0f;		//Normal speed
		mouseSensitivityY = 15.0f;		//Normal speed
	}
	//Apply the settings to the game (init method should do this)
	public void applySettings() {
		//Apply volume
		AudioListener.volume = volume;

		//Apply graphics
		if (QualitySettings.GetQualityLevel() != quality) {
			QualitySettings.SetQualityLevel(quality, true);
		}

		//Update player mouse input, if on the gameplay screen
		if (Player.player != null) {
			Player.player.rotationData.applySensitivitySettings();
		}
	}
	
	//Get the mouse sensitivity
	public Vector2 getMouseSensitivity() {
		return new Vector2 (mouseSensitivityX, mouseSensitivityY);
	}
	//Set the mouse sensitivty for the x axis
	public void setMouseX(float x) {
		mouseSensitivityX = x;
		if (mouseSensitivityX <= 0.0f) {
			mouseSensitivityX = 0.0f;
		}
	}
	//Set the mouse sensitvity for the y axis
	public void setMouseY(float y) {
		mouseSensitivityY = y;
		if (mouseSensitivityY <= 0.0f) {
			mouseSensitivityY = 0.0f;
		}
	}
}
