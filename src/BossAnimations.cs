/*
 * Wraps the boss's Animator so other scripts can jump to named states; the state hashes are
 * computed once in Start, and death plays by name instead. setLock raises a flag that others read
 * through getLock, and clears it after a set time.
 */
using UnityEngine;
using System.Collections;

// Keeps track of boss' states, simplifies method calling.
public class BossAnimations : MonoBehaviour {
	// Animation State hashes
	int idleHash;
	int victoryHash;
	int slashHash;
	int horizontalSlashHash;
	int chopHash;
	/// <summary>
	/// True only while a setLock run is in progress.
	/// </summary>
	bool animLock;
	
	Animator animator;
	GameCore core;

	void Awake () {
		animator = GetComponent<Animator>();
		animLock = false;
	}

	void Start () {
		core = GameCore.core;

		idleHash = Animator.StringToHash("Base.Idle");
		horizontalSlashHash = Animator.StringToHash("Base.Horizontal Slash");
		slashHash = Animator.StringToHash("Base.Slash");
		chopHash = Animator.StringToHash("Base.Chop");
		victoryHash = Animator.StringToHash("Base.Victory");
	}

	public void playIdle () {
		animator.Play(idleHash);
	}

	public void playVictoryPose () {
		animator.Play(victoryHash);
	}

	public void playSlash () {
		animator.Play(slashHash);
	}

	public void playHorizontalSlash () {
		animator.Play(horizontalSlashHash);
	}

	public void playChop () {
		animator.Play(chopHash);
	}

	public void playDeath () {
		animator.Play("Base.Die");
	}

	// Locks animation to remove conflict, available to external script
	public IEnumerator setLock (float time) {
		StopAllCoroutines();
		animLock = true;
		float timer = 0;

		while (timer < time) {
			if (core.isGameRunning()) {
				// The timer only advances while the game runs, so a pause stretches the lock. For
				// example, a 1 s lock with 0.5 s of pause clears after about 1.5 s.
				timer += Time.deltaTime;
			}

			yield return new WaitForEndOfFrame();
		}

		animLock = false;
	}

	public bool getLock () {
		return animLock;
	}
}
