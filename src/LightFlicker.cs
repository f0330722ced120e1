/*
 * Each frame, with probability flickerChance, turns the required Light off. Otherwise it sets the
 * light back to the intensity it had at Start.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class LightFlicker : MonoBehaviour {

    private float maxIntensity;
    public float flickerChance = 0.2f;

    void Start() {
        maxIntensity = light.intensity;
    }

    void Update() {
        if (Random.value <= flickerChance) {
            light.intensity = 0;
        }
        else {
            light.intensity = maxIntensity;
        }
    }
}
