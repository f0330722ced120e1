using UnityEngine;
using System.Collections;

public class BossSwords : MonoBehaviour {
	
	//Components of the boss functionality
	private Boss boss;
	private GameCore core;
	private BossAnimations animator;
	
	//Sword/pin prefabs
	public GameObject swordPrefab;
	public GameObject pinPrefab;
	
	//Cooldown between attacks
	public float cooldown = 5.0f;
	
	private void Awake() {
		boss = GetComponent<Boss>();
		animator = GetComponent<BossAnimations>();
	}
	
	private void Start() {
		core = GameCore.core;
	}
	
	
	/* SETUP ATTACKS */
	//1) throw swords/pins
	public void setupRandomSwords(MeteorType meteorType) {
		if (boss.acquireAttackLock()) {
			animator.playSlash();

			//Start the attack
			StartCoroutine(launchRandom(15,meteorType));
		}
	}
	
	//#3) spawn diversion units and throw swords at the player
	public void setupDiversion(int swordAmount) {
		if (boss.acquireAttackLock()) {
			animator.playVictoryPose();
			StartCoroutine(launchDiversion(swordAmount));
		}
	}
	
	//PRIVATE METHODS, ASSOCIATE ALL HERE, CODE BELOW THIS LINE
	
	
	private IEnumerator launchRandom(int amount, MeteorType meteorType) {
		//Wait till attack animation is in progress
		for (int i = 0; i < 10; i++) {
			if (core.isGamePaused()) {
				i--;
			}
			yield return new WaitForSeconds(boss.bossData.animationDelay/10.0f);
		}
		
		//Perform attack
		for (int i = 0; i < amount; i++) {
			
			//Determine meteor type
			GameObject clone;
			
			//Swords
			if (meteorType == MeteorType.Sword) {
				clone = (GameObject)Instantiate(swordPrefab);
			}
			//Pins
			else {
				clone = (GameObject)Instantiate(pinPrefab);
			}
			
			//Set the position and destination(player for single cast, random for bulk)
			clone.transform.position = boss.getRandomSpawnPoint();
			if (i < amount -1) {
				clone.GetComponent<Meteor>().setDestination(boss.getRandomDestination());
			}
			else {
				clone.GetComponent<Meteor>().setDestination(Player.player.transform.position);
			}
		}
		
		//Wait till cooldown is over
		for (int i = 0; i < 10.0f; i++) {
			if (core.isGamePaused()) {
				i--;
			}
			yield return new WaitForSeconds(cooldown/10.0f);
		}
		
		boss.releaseAttackLock();
	}
	
	//DIVERSION ATTACK
	private IEnumerator launchDiversion(int swordAmount) {
		//Wait till attack animation is in progress
		for (int i = 0; i < 10; i++) {
			if (core.isGamePaused()) {
				i--;
			}
			yield return new WaitForSeconds(boss.bossData.animationDelay/10.0f);
		}
		
		//Spawn all chasers
		for (int i = 0; i < 4; i++) {
			SpawnManager.manager.spawnChaser();
		}
		
		//Throw swords at the player (1.5 second delay)
		for (int i = 0; i < swordAmount; i++) {
			GameObject clone = (GameObject)Instantiate(swordPrefab);

			clone.transform.position = boss.getRandomSpawnPoint();
			clone.GetComponent<Meteor>().setDestination(Player.player.transform.position);
			yield return new WaitForSeconds(1.5f);
		}
		
		//Return the attack lock
		boss.releaseAttackLock();
	
	}
	
}
