using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(Boss))]
public class BossMeteors : MonoBehaviour {
	
	//Components of the boss functionality
	private Boss boss;
	private GameCore core;
	private BossAnimations animator;
	
	//Project on the amount of portals
	public Animator[] selfPortals;
	
	//Meteor that is projected from the boss
	public GameObject meteorPrefab;
	public Transform foreheadReferencePoint;
	
	//Cooldown per timer
	public float cooldown = 5.0f;
	
	private void Awake() {
		boss = GetComponent<Boss>();
		animator = GetComponent<BossAnimations>();
	}
	
	private void Start() {
		core = GameCore.core;
	}


	
	//Activate method 1) yourself
	public void setupSelfMeteors(int amount) {
		//Only attack if the attack lock can be acquired
		if (boss.acquireAttackLock()) {
			//Play victory pose
			animator.playVictoryPose();
			
			//Attack
			StartCoroutine(attackSelf(amount));
		}
	}
	
	//Activate method 2) sky overrain
	public void setupOverheadMeteors() {
		GetComponent<BossApocalypse>().setupApocalypse(boss.bossData.meteorAmount);
	}
	
	//Private methods
	
	private IEnumerator attackSelf(int amount) {
		
		//Wait until mid point animation
		for (int i = 0; i < 10; i++) {
			if (core.isGamePaused()) {
				i--;
			}
			yield return new WaitForSeconds(boss.bossData.animationDelay/10.0f);
		}

		//Play portal effect
		float chance = Random.value;
		//Portal
		if (chance < 0.5f) {
			//Play portal animation
			for (int i = 0; i < selfPortals.Length; i++) {
				selfPortals[i].Play ("Base.Portal");
			}
			launchRandom(amount);
		}
		//Shotgun
		else {
			launchShotgun(amount);
		}
		
		//Return the attack lock after cooldown period
		for (int i = 0; i < 10; i++) {
			if (core.isGamePaused()) {
				i--;
			}
			yield return new WaitForSeconds(cooldown/10.0f);
		}
		
		boss.releaseAttackLock();
		
	}
	
	//Start the sky attack (not implemented)
	private IEnumerator attackOverhead() {
		yield return new WaitForEndOfFrame ();
	}
	
	//Launch the meteors randomly (portal)
	private void launchRandom(int amount) {
		for (int i = 0; i < amount; i++) {
			GameObject clone = (GameObject)Instantiate(meteorPrefab);
			//Set the position and destination
			clone.transform.position = boss.getPortalSpawn(i);
			clone.GetComponent<Meteor>().setDestination(boss.getRandomDestination());
		}
	}
	
	//Launch a meteor shotgun at the player
	private void launchShotgun(int amount) {
		for (int i = 0; i < amount; i++) {
			GameObject clone = (GameObject)Instantiate(meteorPrefab);
			//Set the position and destination
			clone.transform.position = foreheadReferencePoint.position;
			clone.GetComponent<Meteor>().setDestination(boss.getApproxPlayerPosition());
		}
	}
	
}
