/*
 * Twenty-second effect. A coin flip sets the player's weapon damage multiplier to 1.5 or 0.75,
 * which matches the +50% and -25% messages, and lights the fountain to match. Cleanup resets
 * weapon damage.
 */
using UnityEngine;

public class GunDmgGlitch : Glitch {

    float buff = 1.5f;
    float debuff = 0.75f;
    
    protected override void setup() {
        duration = 20f;
        base.setup();
        if (Random.value < 0.5f) {
            Fountain.fountain.setBuffLight();
            Player.player.getWeapon().setDamageMultiplier(buff);
            UI_HUD.hud.setIcon(positiveTexture);
            UI_HUD.hud.setGlitchMessage("AP Rounds\n+50% more damage!");
        }
        else {
            Fountain.fountain.setDebuffLight();
            Player.player.getWeapon().setDamageMultiplier(debuff);
            UI_HUD.hud.setIcon(negativeTexture);
            UI_HUD.hud.setGlitchMessage("Fragile Rounds\n-25% damage!");
        }
    }

    public override void cleanup() {
        Player.player.getWeapon().resetDamage();
        base.cleanup();
    }
}
