/*
 * Base for fountain effects. Start runs setup, which seeds timeLeft from duration. Update counts
 * timeLeft down only while the game runs and calls cleanup at expiry, which clears the HUD and
 * destroys the object. Subclasses set duration before calling base.setup.
 */
using UnityEngine;

public class Glitch : MonoBehaviour {

    protected float duration;
    protected float timeLeft;
    public Texture2D positiveTexture;
    public Texture2D negativeTexture;

    protected Fountain fountain;
    protected GameCore core;

    void Start() {
        setup();
    }

    void Update() {
        if (core.isGameRunning()) {
            timeLeft -= Time.deltaTime;
            if (timeLeft < 0) {
                cleanup();
            }
        }
    }

    protected virtual void setup() {
        // Only negative durations fall back to 10. An unset duration of 0 stays 0 and expires on
        // the first running frame.
        if (duration < 0) {
            duration = 10;
        }
        timeLeft = duration;
        core = GameCore.core;
    }

    public virtual void cleanup() {
        UI_HUD.hud.setIcon(null);
        UI_HUD.hud.setGlitchMessage(string.Empty);
        Destroy(this.gameObject);
    }

    public float getDuration() {
        return duration;
    }
}
