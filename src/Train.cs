/*
 * Singleton train holding its start point and camera. resetPosition puts it back at the start.
 * playColonelJack shows the train camera for ten 0.2-second ticks.
 */
using UnityEngine;
using System.Collections;

public class Train : MonoBehaviour {

	public static Train train;

	public Transform startPoint;
	public GameObject trainCamera;
	
	public float speed = 10f;
	public float maxDistanceTravelled = 160;
	
	float currentDistance;

	void Awake () {
		if (train == null) {
			train = this;
		}
		else {
			Destroy(gameObject);
		}
	}

	void Start () {
		currentDistance = 0;
	}
	
	public void resetPosition() {
		currentDistance = 0;
		transform.position = startPoint.position;
	}

    IEnumerator playColonelJack() {
        trainCamera.SetActive(true);
        for (int i = 0; i < 10; i++) {
            if (GameCore.core.isGamePaused()) {
                // A tick that happens while the game is paused is not counted, so the camera stays
                // on for about two seconds of unpaused time.
                i--;
            }
            yield return new WaitForSeconds(0.2f);
        }
        trainCamera.SetActive(false);
    }

}
