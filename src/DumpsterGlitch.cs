/*
 * Fountain effect lasting 20 seconds. A coin flip sets the weapon kiosk's wait to 15 or 36
 * seconds, lights the fountain to match, and shows the matching HUD icon and message. Cleanup
 * restores the kiosk's 30-second default before the base cleanup clears the HUD.
 */
using UnityEngine;

public class DumpsterGlitch : Glitch {

    float buffTime = 15;
    float debuffTime = 36;
    
    protected override void setup() {
        // Set before base.setup, because base.setup copies duration into timeLeft.
        duration = 20;
        base.setup();
        if (Random.value < 0.5f) {
            WeaponKiosk.kiosk.setWeaponTime(buffTime);
            Fountain.fountain.setBuffLight();
            UI_HUD.hud.setIcon(positiveTexture);
            UI_HUD.hud.setGlitchMessage("Dumpster Diver\nWeapons are available faster!");
        }
        else {
            WeaponKiosk.kiosk.setWeaponTime(debuffTime);
            Fountain.fountain.setDebuffLight();
            UI_HUD.hud.setIcon(negativeTexture);
            UI_HUD.hud.setGlitchMessage("Dumpster Denied!\nWeapons are available slower!");
        }
    }

    public override void cleanup() {
        WeaponKiosk.kiosk.resetWeaponTime();
        base.cleanup();
    }
}
