/*
 * Twenty-second effect. The buff branch sets the player's damage multiplier to 0.5, and the debuff
 * branch sets health regen to 0, each with the matching light and message.
 */
using UnityEngine;

public class VirusGlitch : Glitch {

    float reductionMultiplier = 0.5f;

    protected override void setup() {
        duration = 20f;
        base.setup();
        if (Random.value < 0.5f) {
            Fountain.fountain.setBuffLight();
            Player.player.setDamageMultiplier(reductionMultiplier);
            UI_HUD.hud.setIcon(positiveTexture);
            UI_HUD.hud.setGlitchMessage("Virus\nEnemies are weaker!");
        }
        else {
            Fountain.fountain.setDebuffLight();
            Player.player.setHealthRegen(0);
            UI_HUD.hud.setIcon(negativeTexture);
            UI_HUD.hud.setGlitchMessage("Anti Vaxer\nYou're weaker! No health regen");
        }
    }

    public override void cleanup() {
        // Cleanup does not know which branch ran, so it resets both values.
        Player.player.resetDamageMultiplier();
        Player.player.resetHealthRegen();
        base.cleanup();
    }
}
