/*
 * Twenty-second effect that always lights the fountain as a buff. One coin-flip branch starts the
 * train's playColonelJack coroutine, and the other only shows its icon and message. There is no
 * cleanup override, so expiry only clears the HUD.
 */
using UnityEngine;

public class JackGlitch : Glitch {
    
    protected override void setup() {
        duration = 20f;
        base.setup();
        Fountain.fountain.setBuffLight(); // Always positive.
        if (Random.value < 0.5f) {
            UI_HUD.hud.setIcon(positiveTexture);
            UI_HUD.hud.setGlitchMessage("Colonel Jack\nLaunches fireballs towards enemies!");
            // The coroutine is started by its string name, so renaming Train.playColonelJack
            // breaks this call without a compile error.
            Train.train.StartCoroutine("playColonelJack");
        }
        else {
            UI_HUD.hud.setIcon(negativeTexture);
            UI_HUD.hud.setGlitchMessage("Orbital Cannon\nDeals massive damage to enemies!");
        }
    }
}
