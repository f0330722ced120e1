/*
 * Keeps an Enemy reference; its trigger handler and wait method do nothing.
 */
using UnityEngine;

public class Sword : MonoBehaviour {

	public Enemy enemy;


	private void OnTriggerEnter (Collider hit) {

	}


	private void wait () {
	}
}
