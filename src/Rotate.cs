using UnityEngine;

public class Rotate : MonoBehaviour {
	public int yRotate = 10;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Turns yRotate degrees about Y each frame, unscaled by deltaTime, so speed follows frame
		// rate.
		transform.Rotate(0,yRotate,0);
	}
}
