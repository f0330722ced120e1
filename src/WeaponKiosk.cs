/*
 * Singleton kiosk that gives the player a random weapon when they press E inside its trigger after
 * the cooldown has run out. Update counts timeToNextWeapon down while the game runs and switches
 * to readyMaterial at zero. Activation calls Player.selectRandomWeapon, restarts the countdown
 * from defaultTime and locks the kiosk again. OnTriggerStay shows either the prompt or the
 * remaining time. setWeaponTime and resetWeaponTime change only defaultTime, so they take effect
 * from the next countdown, not the current one.
 */
using UnityEngine;
public class WeaponKiosk : MonoBehaviour {
	
	public static WeaponKiosk kiosk;
	bool isInRange;
	GameObject playerObject;
	Player player;

	float timeToNextWeapon;

    float defaultTime;

	public Material lockedMaterial;
	public Material readyMaterial;
	
	void Awake () {
		if (kiosk == null) {
			kiosk = this;
		}
		else {
			// This destroys only this component, not its GameObject.
			Destroy(this);
		}
	}
	
	// Use this for initialization
	void Start () {
        defaultTime = 30;
		timeToNextWeapon = defaultTime;
		playerObject = Player.player.gameObject;
		player = Player.player;
		renderer.sharedMaterial = lockedMaterial;
	}
	
	// Update is called once per frame
	void Update () {
        if (GameCore.core.isGameRunning()) {
            // The key check runs before the decrement, so a press counts only once the timer
            // reached zero on an earlier frame.
            if (isInRange && Input.GetKeyUp(KeyCode.E) && timeToNextWeapon <= 0) {
                activate();
            }
            timeToNextWeapon -= Time.deltaTime;
            if (timeToNextWeapon <= 0) {
                renderer.sharedMaterial = readyMaterial;
            }
        }
	}
	
	void OnTriggerEnter(Collider other) {
        // Trigger events are ignored while the game is not running, so entering during a pause
        // never sets isInRange.
        if (GameCore.core.isGameRunning() && other.gameObject == playerObject) {
            isInRange = true;
        }
	}
	
	void OnTriggerExit(Collider other) {
        if (GameCore.core.isGameRunning() && other.gameObject == playerObject) {
            isInRange = false;
            if (UI_HUD.hud != null) {
                UI_HUD.hud.clearInteractiveText();
            }
        }
	}

    void OnTriggerStay(Collider other) {
        if (GameCore.core.isGameRunning() && other.gameObject == playerObject) {
            if (UI_HUD.hud != null) {
                if (timeToNextWeapon <= 0) {
                    UI_HUD.hud.setInteractiveText("Press E for new weapon");
                }
                else {
                    // F2 rounds to two decimals, so 12.3456 is shown as "12.35".
                    UI_HUD.hud.setInteractiveText("Time to next weapon: " + timeToNextWeapon.ToString("F2") + " secs");
                }
            }
        }
    }
	
	void activate() {
		player.selectRandomWeapon();
		timeToNextWeapon = defaultTime;
		renderer.sharedMaterial = lockedMaterial;
	}

    public void setWeaponTime(float time) {
        defaultTime = time;
    }

    public void resetWeaponTime() {
        // This 30 must match the value set in Start, since both define the normal cooldown.
        defaultTime = 30;
    }
}
