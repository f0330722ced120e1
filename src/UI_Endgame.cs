/*
 * Singleton end screen. Start makes the win and lose textures transparent and hides the end
 * button. fadeInWin and fadeInLose fade the matching texture to opaque in 20 steps over three
 * seconds and show the end button. The win path also writes the time from Game_Manager. endGame
 * closes the game through Game_Manager.
 */
using UnityEngine;
using System.Collections;

public class UI_Endgame : MonoBehaviour {
    public static UI_Endgame endgame;
    public UITexture endTexture;
    public UITexture winTexture;
    public UILabel timeLabel;
    public GameObject endButton;

    Color blank;

    void Awake() {
        if (endgame == null) {
            endgame = this;
        }
        else {
            Destroy(gameObject);
        }
    }

	// Use this for initialization
	void Start () {
        blank = new Color(1, 1, 1, 0);
        endTexture.color = blank;
        winTexture.color = blank;
        endButton.SetActive(false);
	}

    public void fadeInWin() {
        StartCoroutine(fadeWin(3f));
    }

    public void fadeInLose() {
        StartCoroutine(fadeLose(3f));
    }

    IEnumerator fadeWin(float time) {
        for (int i = 0; i < 20; i++) {
            // (i + 1) / 20 makes the first step 5% opaque and the last fully opaque, with 0.15
            // seconds between steps for a 3-second fade.
            winTexture.color = Color.Lerp(blank, Color.white, (i + 1) / 20f);
            yield return new WaitForSeconds(time / 20f);
            // Runs inside the loop, so the time label and button are refreshed after every step.
            setTime(Game_Manager.manager.getCurrentTime());
            endButton.SetActive(true);
        }
    }

    IEnumerator fadeLose(float time) {
        for (int i = 0; i < 20; i++) {
            endTexture.color = Color.Lerp(blank, Color.white, (i + 1) / 20f);
            yield return new WaitForSeconds(time / 20f);
            endButton.SetActive(true);
        }
    }

    public void setTime(float time) {
        // For 125.7 seconds, minutes is 2 and seconds is 5, shown as "02 : 05".
        int minutes = (int)(time / 60);
        int seconds = (int)(time - (minutes * 60));
        timeLabel.text = "The titan knight fell in\n" + minutes.ToString("D2") + " : " + seconds.ToString("D2");
        Debug.Log(time);
    }

    public void endGame() {
        Game_Manager.manager.closeGame();
    }
}
