/*
 * Cycles the required UITexture through textures in the order set by frameOrder, completing one
 * full cycle per second.
 */
using UnityEngine;

[RequireComponent(typeof(UITexture))]
public class UI_Flicker : MonoBehaviour {
    public bool isIndexAtZero;
	UITexture sprite;
	public Texture2D[] textures;
	public int[] frameOrder;
	
	float timer;
	float interval;
	int index;
	
	// Use this for initialization
	void Awake () {
		sprite = GetComponent<UITexture>();
	}
	
	void Start () {
		timer = 0;
		// For example, 4 frames give an interval of 0.25 seconds per frame.
		interval = 1f/frameOrder.Length;

        // Converts 1-based frame numbers to array positions by editing frameOrder in place.
        if (!isIndexAtZero) {
            for (int i = 0; i < frameOrder.Length; i++) {
                frameOrder[i]--;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer >= interval) {
			// Resetting to 0 discards any overshoot, so frames drift slightly slower than the
			// interval.
			timer = 0;
			index++;
			if (index >= frameOrder.Length) {
				index = 0;
			}
			sprite.mainTexture = textures[frameOrder[index]];
		}
	}
}
