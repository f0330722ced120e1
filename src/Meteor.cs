using UnityEngine;
using System.Collections;

public enum MeteorType {
	Sword, Pin, None
};

public class Meteor : MonoBehaviour {
	
	//Meteor type, so that the exact damage is calculated
	public MeteorType meteorType;
	
	//Is the meteor moving
	private bool isMoving;
	//Destination of the meteor
	private Vector3 finalDestination;
	
	//Flame leaving the meteor as it is in the air
	public GameObject flame;
	//Explosion of the meteor on impact
	public GameObject explosion;
	
	//Damage
	public float damage = 10.0f;
	
	//Movement speed
	public float speed = 50.0f;
	//Splash damage radius
	public float radius = 5.0f;
	
	public Meteor() {
		
	}
	
	private void Start() {
		isMoving = true;
		finalDestination = transform.position;
	}
	
	//Move the meteor forwards until an obstacle is hit
	private void Update() {
		
		if (GameCore.core.isGameRunning ()) {
		//Move
		if (isMoving) {
			//Move meteor forwards
			finalDestination += transform.forward * speed * Time.deltaTime;
			
			transform.position = finalDestination;
			}
		}
			
	}
	
	//Hit obstacle, stop motion, apply splash damage to the player within the radius
	private void OnTriggerEnter(Collider other) {
		
		//Meteors can be thrown through a calculated trajectory, hence, must ignore collisions w/ boss. A landed meteor hits once
		if (!other.CompareTag ("Ignore Missile") && isMoving) {
		
			//Stop moving
			isMoving = false;
			
			//Apply splash damage
			Collider[] colliders = Physics.OverlapSphere (transform.position, radius);
			
			
			foreach(Collider col in colliders) {
				if (col.gameObject == Player.player.gameObject) {
					//Apply damage to player
					if (meteorType == MeteorType.Pin) {
						Player.player.setMoveLock(5.0f);
					}
					Player.player.takeDamage(damage);
				}
			}
			
			//Kill flame render, start explosion effect
			if (meteorType == MeteorType.Sword) {
				flame.SetActive(false);
				explosion.SetActive(true);
			}
			GetComponent<AudioSource>().Play();
			
			//Wait three seconds and kill the sword/pin prefab
			if (meteorType == MeteorType.Sword || meteorType == MeteorType.Pin) {
				Destroy(gameObject,3.0f);
			}
			//Destroy meteor slow after consumption
			else {
				StartCoroutine(timedDestroy(10.0f));
			}
		}
	}
	
	//Destroy the meteor after the given time, not counting paused time
	private IEnumerator timedDestroy(float time) {
		for (int i = 0; i < 10; i++) {
			if (GameCore.core.isGamePaused()) {
				i--;
			}
			yield return new WaitForSeconds(time/10.0f);
		}
		Destroy (gameObject);
	}
	
	/*                     Setter/Getter Methods                     */
	//Determine with transform.LookAt() method and store unchanging variables
	public void setDestination(Vector3 destination) {
		//Move forward along the burning orange arrow
		transform.LookAt (destination);
		//Store base destination
		finalDestination = transform.position;
	}
	
}
