using UnityEngine;
using System.Collections;

// ------------- End Attacks --------
// Hitting the player with a pillar deducts 15 health

// Two attacks that mostly hurt the player
// Shadow Pillars - They appear in random spots near the player, 4 sec duration
// Apocalypse - raises hands and summons meteors from the sky onto random spots in the park

public class BossApocalypse : MonoBehaviour {
	Boss boss;
	GameCore core;
	BossAnimations animator;
	Player player;
	public GameObject pillarPrefab;
	public GameObject meteorPrefab;

	public float cooldown = 2.5f;

	void Awake () {
		boss = GetComponent<Boss>();
		animator = GetComponent<BossAnimations>();
	}

	void Start () {
		player = Player.player;
		core = GameCore.core;
	}

	// ---------------- End Attacks -----------------
	// Launches an external attack onto the player
	public void setupPillars (int amount) {
		// The untimed lock is held until the coroutine reaches releaseAttackLock.
		if (boss.acquireAttackLock()) {
			StartCoroutine(launchPillars(amount));
		}
	}

	// Meteors fall from the sky onto random spots in the park
	public void setupApocalypse (int amount) {
		if (boss.acquireAttackLock ()) {
			// The pose plays at once. Meteors follow after animationDelay.
			animator.playVictoryPose();
			StartCoroutine(launchApocalypse(amount));
		}
	}

	// Shadow Pillars - They appear in random spots near the player, 4 sec duration
	IEnumerator launchPillars (int amount) {
		// Pause wait time, countered with extra loop
		for (int i = 0; i < 10; i++) {
			// When the game is paused, count back each loop to compensate for the extra waiting time
			if (core.isGamePaused()) {
				// A slice counted while paused is repeated, so the windup does not shrink while
				// paused.
				i--;
			}

			yield return new WaitForSeconds(boss.bossData.animationDelay / 10);
		}

		for (int i = 0; i < amount; i++) {
			GameObject clone = (GameObject)Instantiate(pillarPrefab);
			clone.transform.position = boss.getApproxPlayerPosition();
			
			// Damage near pillars
			if (Vector3.Distance (player.transform.position, clone.transform.position) < 1.5f) {
				player.takeDamage(15f);
			}
			Destroy(clone.gameObject, 4f);

			// Wait Between Pillars, no need for pause, pillar destroys itself
			yield return new WaitForSeconds (0.5f);
		}

		boss.releaseAttackLock();
	}

	IEnumerator launchApocalypse (int amount) {
		// Pause wait time, countered with extra loop
		for (int i = 0; i < 10; i++) {
			// When the game is paused, count back each loop to compensate for the extra waiting time
			if (core.isGamePaused()) {
				i--;
			}
			
			yield return new WaitForSeconds(boss.bossData.animationDelay / 10);
		}
		
		for (int i = 0; i < amount; i++) {
			GameObject clone = (GameObject)Instantiate(meteorPrefab);
			clone.transform.position = boss.getRandomSpawnPoint();
			
			// Each meteor falls from overhead to a random point in the park.
			clone.GetComponent<Meteor>().setDestination(boss.getRandomDestination());
			
			// 50 meteors at 0.2 s take about 10 s before the lock is freed.
			yield return new WaitForSeconds (0.2f);
		}
		
		boss.releaseAttackLock();
	}
}
