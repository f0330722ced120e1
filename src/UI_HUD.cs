using UnityEngine;
using System.Collections;

public class UI_HUD : MonoBehaviour {

	public static UI_HUD hud;

	public UILabel healthLabel;
	public UILabel bossHealthLabel;
	public UILabel weaponLabel;
	public UILabel ammoLabel;
	public UILabel interactiveLabel;
	public UILabel glitchLabel;
	public UITexture icon;
	public UITexture crosshair;

	//How long the crosshair shows a hit
	public float hitTime = 0.2f;

	void Awake () {
		if (hud == null) {
			hud = this;
		}
		else {
			Destroy(gameObject);
		}
	}

	public void setBossHealth (float current, float max) {
		bossHealthLabel.text = "Boss " + Mathf.Clamp(current, 0f, max).ToString("F0") + " / " + max.ToString("F0");
	}

	public void updateHealth (float current, float max) {
		healthLabel.text = "Health " + Mathf.Clamp(current, 0f, max).ToString("F0") + " / " + max.ToString("F0");
	}

	public void updateWeaponName (string name) {
		weaponLabel.text = name;
	}

	public void updateAmmo (int magazine, int reserve) {
		ammoLabel.text = magazine + " / " + reserve;
	}

	//Shows a hit on the crosshair, then turns it back
	public void colorCrosshair () {
		StopAllCoroutines();
		StartCoroutine(showHit());
	}

	IEnumerator showHit () {
		crosshair.color = Color.red;
		yield return new WaitForSeconds(hitTime);
		crosshair.color = Color.white;
	}

	public void setInteractiveText (string text) {
		interactiveLabel.text = text;
	}

	public void clearInteractiveText () {
		interactiveLabel.text = string.Empty;
	}

	public void setGlitchMessage (string text) {
		glitchLabel.text = text;
	}

	//A null texture clears the icon
	public void setIcon (Texture2D texture) {
		icon.mainTexture = texture;
	}

	//Hides the HUD at the end of the game
	public void disableScreen () {
		gameObject.SetActive(false);
	}
}
