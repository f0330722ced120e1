using UnityEngine;
using System.Collections;

public class Game_Manager : MonoBehaviour {
	
	public static Game_Manager manager;
	
	private bool masterLock;
	private float currentTime;
	
	public Game_Manager() {
		
	}
	
	private void Awake() {
		if (manager == null) {
			manager = this;
		}
		else {
			Destroy(gameObject);
		}
	}
	
	private void Start() {
		StartCoroutine (setupGame ());
	}
	
	private void Update() {
		//Only allow to re-pause script not at endgame screen
		if (Input.GetKeyUp(KeyCode.P) && !masterLock) {
			togglePause();
		}
		
		//If the game is running and not at endgame screen, take time
		if (!masterLock && GameCore.core.isGameRunning()) {
			currentTime += Time.deltaTime;
		}
	}
	
	private IEnumerator setupGame() {
		
		GameCore.core.applySettings();	//Apply in game settings
		unpauseGame();					//Force init unpause
		
		//Lock the cursor
		Screen.lockCursor = true;
		
		yield return new WaitForSeconds(5.0f);
		
		//Release the lock on navigation so that all enemies enter the arena, begin attacks
		Boss.boss.releaseAttackLock();
		
		//Reset the time
		currentTime = 0.0f;
	}
	
	public IEnumerator endGame() {
		//Lock the game and keep time running
		masterLock = true;
		unpauseGame ();
		Player.player.setMasterLock(true);
		
		//Choose the victory/loss screen
		
		//If the player won
		if (Player.player.getHealth () > 0) {
			UI_Endgame.endgame.fadeInWin();
		}
		
		//Disable the HUD from view
		UI_HUD.hud.disableScreen ();
		
		//Unlock the mouse
		yield return new WaitForEndOfFrame ();
		
		Screen.lockCursor = false;
		Screen.showCursor = true;

	}
	
	//close game to return to main menu
	public void closeGame() {
		Application.LoadLevel ("Main Menu");
	}
	
	//Fixed this way for allowing these events to occur in editor/play
	//Pause game
	public void pauseGame() {
		GameCore.core.pauseGame ();
		UI_Pause.screen.display ();
		Screen.lockCursor = false;
	}
	
	//Unpause Game
	public void unpauseGame() {
		Debug.Log ("clicked");
		GameCore.core.resumeGame ();
		UI_Pause.screen.hide ();
		Screen.lockCursor = true;
	}
	
	
	//Toggle Pausing
	private void togglePause() {
		GameCore.core.togglePause ();
	
		//Resume
		if (GameCore.core.isGameRunning()) {
			UI_Pause.screen.hide ();
			Screen.lockCursor = true;
	
	 	}
		//Pause
		else {
			UI_Pause.screen.display ();
			Screen.lockCursor = false;
		}
	}
	
	public float getCurrentTime() {
		return currentTime;
	}

	
}
