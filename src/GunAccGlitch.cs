/*
 * Twenty-second fountain effect. A coin flip either gives the player's weapon a spread multiplier
 * of 0.5 or sets its jam chance to 0.05, with the matching light, icon and message.
 */
using UnityEngine;

public class GunAccGlitch : Glitch {

    float spreadMultiplier = 0.5f;
    float jamChance = 0.05f;
    
    protected override void setup() {
        duration = 20f;
        base.setup();
        if (Random.value < 0.5f) {
            Fountain.fountain.setBuffLight();
            Player.player.getWeapon().setSpreadMultiplier(spreadMultiplier);
            UI_HUD.hud.setIcon(positiveTexture);
            UI_HUD.hud.setGlitchMessage("Cleaning Grease\nBullets cluster better!");
        }
        else {
            Fountain.fountain.setDebuffLight();
            Player.player.getWeapon().setJamChance(jamChance);
            UI_HUD.hud.setIcon(negativeTexture);
            UI_HUD.hud.setGlitchMessage("Gun Jam\nGun appears to be jammed!");
        }
    }

    public override void cleanup() {
        // Cleanup does not record which branch ran, so it resets both spread and jam chance.
        Player.player.getWeapon().resetSpread();
        Player.player.getWeapon().resetJamChance();
        base.cleanup();
    }
}
