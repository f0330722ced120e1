/*
 * Keeps an Enemy reference; its trigger-enter handler performs no action.
 */
using UnityEngine;

public class EnemyWeapon : MonoBehaviour {

	public Enemy enemy;


	private void OnTriggerEnter (Collider hit) {

	}

}
