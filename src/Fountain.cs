/*
 * A singleton fountain where the player presses E to start a glitch picked at random from
 * glitchObjects. The trigger callbacks track whether the player is in range and set the HUD
 * prompt. Update counts powerupTime down and makes the power ready again once it drops below zero,
 * 15 seconds after each activation. Activation first cleans up any tracked glitch, then spawns the
 * new one and starts a coroutine that fades the light over that glitch's duration. Each of the
 * glitches shown calls setBuffLight or setDebuffLight from its setup to relight the fountain.
 */
using UnityEngine;
using System.Collections;

public class Fountain : MonoBehaviour {
	
    public static Fountain fountain;

    public PowerupData data;
    bool isInRange;
    bool isPowerupReady;
    float powerupTime;
    float powerupInterval;

    public ParticleSystem buffParticles;
    public ParticleSystem debuffParticles;

    public Light fountainLight;
    public GameObject[] glitchObjects;
    Glitch activeEffect;

    GameObject player;
    GameCore core;
    
    void Awake() {
        // A later copy destroys its whole GameObject, so only the first fountain stays reachable
        // through the static field.
        if (fountain == null) {
            fountain = this;
        }
        else {
            Destroy(gameObject);
        }
    }
    

    // Use this for initialization
    void Start () {
        powerupInterval = 15;
        player = Player.player.gameObject;
        core = GameCore.core;
	}
	
	// Update is called once per frame
	void Update () {
        // While the game is not running, no input is read and the cooldown does not advance.
        if (core.isGameRunning()) {
            if (isInRange && isPowerupReady && Input.GetKeyUp(KeyCode.E)) {
                activatePowerup();
            }
            // powerupTime starts at 0, so it goes negative on the first running frame and the
            // power is ready almost immediately.
            powerupTime -= Time.deltaTime;
            if (powerupTime < 0 && !isPowerupReady) {
                readyPowerup();
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject == player) {
            isInRange = true;
            if (UI_HUD.hud != null) {
                UI_HUD.hud.setInteractiveText("Press E to activate power");
            }
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject == player) {
            isInRange = false;            
            if (UI_HUD.hud != null) {
                UI_HUD.hud.clearInteractiveText();
            }
        }

    }

    void readyPowerup() {
        isPowerupReady = true;
    }

    void activatePowerup() {
        isPowerupReady = false;

        // If an effect is still active, then its reset.
        if (activeEffect != null) {
            removeActiveEffect();
        }

        GameObject effect = (GameObject)Instantiate(glitchObjects[Random.Range(0, glitchObjects.Length)]);
        activeEffect = effect.GetComponent<Glitch>();
        powerupTime = powerupInterval;
        // Stops any earlier fade so that two coroutines never write the light intensity at once.
        StopAllCoroutines();
        StartCoroutine(fadeFountain());
    }

    IEnumerator fadeFountain() {
        yield return new WaitForEndOfFrame();
        float time = 0;
        while (time < activeEffect.getDuration()) {
            // Time only accumulates while the game runs, so pauses lengthen the fade.
            if (core.isGameRunning()) {
                time += Time.deltaTime;
                fountainLight.intensity = Mathf.Lerp(fountainLight.intensity, 0, (1 / activeEffect.getDuration()) * Time.deltaTime);
                
            }
            yield return new WaitForEndOfFrame();
        }

        buffParticles.Stop();
        debuffParticles.Stop();
        fountainLight.intensity = 0;
    }

    /// <summary>
    /// Cleanup undoes the glitch's changes and destroys its object, and the reference is then
    /// dropped.
    /// </summary>
    public void removeActiveEffect() {
        activeEffect.cleanup();
        activeEffect = null;
    }

    /// <summary>
    /// Restores full intensity, which the running fade then lowers again.
    /// </summary>
    public void setBuffLight() {
        buffParticles.Play();
        debuffParticles.Stop();

        fountainLight.color = Color.cyan;
        fountainLight.intensity = Defaults.FOUNTAIN_INTENSITY;
    }

    public void setDebuffLight() {
        buffParticles.Stop();
        debuffParticles.Play();

        fountainLight.color = Color.red;
        fountainLight.intensity = Defaults.FOUNTAIN_INTENSITY;
    }
}
