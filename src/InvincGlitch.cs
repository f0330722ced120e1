/*
 * Fifteen-second effect. A coin flip sets the player's damage multiplier to 0 or 1.25, with the
 * matching light and message. Cleanup resets the multiplier.
 */
using UnityEngine;

public class InvincGlitch : Glitch {

    float invincValue = 0;
    float frailValue = 1.25f;

    protected override void setup() {
        // The messages hard-code "15 secs" and 25%, so they must change together with these
        // values.
        duration = 15f;
        base.setup();
        if (Random.value < 0.5f) {
            Fountain.fountain.setBuffLight();
            Player.player.setDamageMultiplier(invincValue);
            UI_HUD.hud.setIcon(positiveTexture);
            UI_HUD.hud.setGlitchMessage("Invincibility\nTake no damage for 15 secs!");
        }
        else {
            Fountain.fountain.setDebuffLight();
            Player.player.setDamageMultiplier(frailValue);
            UI_HUD.hud.setIcon(negativeTexture);
            UI_HUD.hud.setGlitchMessage("Fraility\nTake 25% extra damage for 15 secs!");
        }
    }

	public override void cleanup () {
        Player.player.resetDamageMultiplier();
		base.cleanup ();
	}
}
