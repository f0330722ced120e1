/*
 * Singleton that spawns chaser enemies at a random spawn point and aims them at playerTarget. It
 * counts live chasers so that no more than eight are tracked at once. A slot frees up only when
 * removeActiveChaser is called. SpawnTimers is a separate accumulator of chaser and runner time
 * against 2-second and 1-second intervals, which callers poll and reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnManager : MonoBehaviour {
	
	public static SpawnManager manager;
	public Transform[] chaserSpawnPoints;
	public GameObject chaser;
	public Transform playerTarget;

    List<Enemy> activeChasers;
    int maxActiveChasers;

	void Awake () {
		initOnAwake();
	}

    void Start() {
        initOnStart();
    }
	
	void initOnAwake() {
		if (manager == null) {
			manager = this;
		}
		else {
			Destroy(gameObject);
		}
	}

    void initOnStart() {
        // The list is created in Start, so spawnChaser must not be called before this object's
        // Start has run.
        activeChasers = new List<Enemy>();
        maxActiveChasers = 8;
    }
	
	public void spawnChaser() {
		// Once eight chasers are tracked, further calls do nothing, and the request is not queued.
		if (activeChasers.Count < maxActiveChasers) {
			GameObject chaserObject = Instantiate(chaser) as GameObject;
			chaserObject.transform.position = chaserSpawnPoints[Random.Range(0,chaserSpawnPoints.Length)].position;
			chaserObject.GetComponent<Chaser>().setTarget(playerTarget);
			activeChasers.Add(chaserObject.GetComponent<Chaser>());
		}
	}	
    
    public void removeActiveChaser(Enemy enemy) {
        // Removing an enemy that is not tracked leaves the list unchanged.
        activeChasers.Remove(enemy);
    }
}

class SpawnTimers {


	public float chaserTime;
	public float chaserInterval;
	public float runnerTime;
	public float runnerInterval;
	
	public SpawnTimers () {
		chaserTime = 0;
		runnerTime = 0;
		runnerInterval = 1;
		chaserInterval = 2;
	}
		
	/// <summary>
	/// The timers never reset themselves, so callers must reset after each true check. For example,
	/// after 2.5 seconds both checks return true, and resetRunner clears only the runner time.
	/// </summary>
	public void updateTimers(float deltaTime) {
		chaserTime += deltaTime;
		runnerTime += deltaTime;
	}
	
	public bool isChaserUpdated() {
		return chaserTime >= chaserInterval;
	}
	
	public bool isRunnerUpdated() {
		return runnerTime >= runnerInterval;
	}
	
	public void resetChaser() {
		chaserTime = 0;
	}
	
	public void resetRunner() {
		runnerTime = 0;
	}
}
