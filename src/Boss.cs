using UnityEngine;
using System.Collections;

// Controls the boss, determines when and what attacks may be launched
public class Boss : MonoBehaviour {
	public static Boss boss;
	public BossData bossData;	
	float health;

	// Attack locking
	bool attackState;

	// Components
	BossAnimations animator;		
	
	Game_Manager manager;
	GameCore core;
	Player player;
	
	// Attack scripts
	BossMeteors bossMeteors;
	BossSwords bossSwords;
	BossApocalypse apocalypse;

	void Awake () {
		boss = this;
		animator = GetComponent<BossAnimations>();
		bossMeteors = GetComponent<BossMeteors>();
		bossSwords = GetComponent<BossSwords>();
		apocalypse = GetComponent<BossApocalypse>();
	}
	
	void Start () {
		health = bossData.health;

		manager = Game_Manager.manager;
		core = GameCore.core;
		player = Player.player;

		// The lock starts held, so acquireAttackLock fails until releaseAttackLock is called.
		attackState = true;
	}

	void Update () {
		// Starts attacking
		if (core.isGameRunning() && health > 0) {
			// A roll happens every frame. An attack whose setup cannot acquire the lock does
			// nothing.
			determineAttacks();
		}
	}

	// Reduces boss' health, checks if it dies
	public void takeDamage(float damage) {
		health -= damage;
		UI_HUD.hud.setBossHealth(health, bossData.health);

		// Phase 2 (4000 or below, as in determineAttacks) has shorter cooldowns
		if (health <= 4000) {
			bossMeteors.cooldown = 2.5f;
			bossSwords.cooldown = 2.5f;
		}

		// Only the hit that takes health to 0 starts die. This stops coroutines on this component
		// only; attack coroutines on the other scripts keep running.
		if (health <= 0 && health + damage > 0) {
			StopAllCoroutines();
			StartCoroutine(die());
		}
	}

	// Kills the boss, launches death animation, ends game
	IEnumerator die () {
		player.setHealthLock(true);
		animator.playDeath();
		yield return new WaitForSeconds(3f);
		
		StartCoroutine(manager.endGame());
	}

	// Picks a random attack based on the boss' phase
	void determineAttacks () {
		// chance is in [0, 1]. In phase 1, a roll of 0.9 or more does nothing unless the player's
		// health is above 75.
		float chance = Random.value;

		// Phase 1: Feeling out duel
		if (health > 4000) {
			if (chance < 0.7f) {
				bossMeteors.setupSelfMeteors(5);
			}
			else if (chance < 0.9f) {
				bossSwords.setupRandomSwords(MeteorType.Sword);
			}
			else if (player.getHealth() > 75) {
				bossSwords.setupDiversion(10);
			}
		}
		
		// Phase 2: In the presence of angels
		else if (health > 0) {
			if (chance < 0.2f) {
				bossSwords.setupDiversion(10);
			}
			else if (chance < 0.3f) {
				bossSwords.setupRandomSwords(MeteorType.Pin);
			}
			else if (chance < 0.6f && player.getHealth() > 200) {
				apocalypse.setupPillars(20);
			}
			else if (chance < 0.9f && player.getHealth() < 200) {
				apocalypse.setupApocalypse(50);
			} else {
				bossMeteors.setupSelfMeteors(10);
			}
		}
	}

	// Getting random spawn points = Safe Spawns + Randomness
	#region spawn methods
	// Get a random point from the top of the bounds
	public Vector3 getRandomSpawnPoint () {
		// The offset spans -5 to 5 around overheadSpawn. r = 0.5 lands on it.
		return new Vector3((1 - Random.value * 2f) * 5f + bossData.overheadSpawn.x, 
		                      bossData.overheadSpawn.y, 
		                      (1 - Random.value * 2f) * 5f + bossData.overheadSpawn.z);
	}

	// Get a point near a portal
	public Vector3 getPortalSpawn (int index) {
		// Even indices use the left portal, odd ones the right. The offset spans -2.5 to 2.5.
		if (index % 2 == 0) {
			return new Vector3((1 - Random.value * 2f) * 2.5f + bossData.leftPortal.x, 
			                      (1 - Random.value * 2f) * 2.5f + bossData.leftPortal.y, 
			                      bossData.leftPortal.z);
		}
		
		return new Vector3((1 - Random.value * 2f) * 2.5f + bossData.rightPortal.x, 
		                      (1 - Random.value * 2f) * 2.5f + bossData.rightPortal.y, 
		                      bossData.rightPortal.z);
	}

	// Get a point near within a room's bounds
	public Vector3 getRandomDestination () {
		// parkBoundsX and parkBoundsY hold min in x and max in y. Their result goes to world x and
		// z at height 0.
		return new Vector3((bossData.parkBoundsX.y - bossData.parkBoundsX.x) * Random.value + bossData.parkBoundsX.x, 
		                      0,
		                      (bossData.parkBoundsY.y - bossData.parkBoundsY.x) * Random.value + bossData.parkBoundsY.x );
	}
	#endregion

	// Predicts the player will be close to where they are now
	public Vector3 getApproxPlayerPosition () {
		// The offset spans -10 to 10 on each horizontal axis. r = 0.5 lands on the player.
		return new Vector3((1 - Random.value * 2f) * 10f + player.transform.position.x,
		                      player.transform.position.y,
		                      (1 - Random.value * 2f) * 10f + player.transform.position.z);
	}

	#region attack locking
	// External attack locking
	// Used to determine which attack should have priority over another
	public bool acquireAttackLock (float time) {
		if (!attackState) {
			attackState = true;
			// lockAttack frees the lock once the time has passed.
			StartCoroutine(lockAttack(time));
			return true;
		}

		return false;
	}

	// Waits out the lock time, then releases the lock
	IEnumerator lockAttack (float time) {
		// Checks ten times to catch the game being paused during the wait period
		for (int i = 0; i < 10; i++) {
			// When the game is paused, count back each loop to compensate for the extra waiting time
			if (core.isGamePaused()) {
				// Each slice counted while paused is redone. time 2 gives ten 0.2 s slices plus
				// one more per paused slice.
				i--;
			}

			yield return new WaitForSeconds(time / 10f);
		}

		releaseAttackLock();
	}

	// Acquires External attack lock without a timed wait
	public bool acquireAttackLock () {
		if (!attackState) {
			attackState = true;
			return true;
		}

		return false;
	}

	// Releases External attack lock without delay
	public void releaseAttackLock () {
		attackState = false;
	}
	#endregion
}
