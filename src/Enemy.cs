using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	
	//Target (the player)
	protected Transform target;
	//One hit kills enemies, because player can use close range weapon
	protected float health;
	
	//Timer for checking new navigation location, not used in chase for optimization
	protected float seekTime;
	protected EnemyAnimation animator;
	
	protected Hitbox[] hitboxes;
	//Damage dealt
	public float damage = 15.0f;
	
	//Enms use navigation to get to the player
	protected NavMeshAgent agent;
	
	
	//Attack timer so enemies don't just camp the player doing the same animation
	protected float attackTimer;
	
	protected GameCore core;

	private void Awake() {
		initAwake ();
	}
	
	//Get the current target
	private void Start () {
		initStart ();
	}
	
	//Decrease attack timer
	private void Update () {
		if (core.isGameRunning ()) {
			attackTimer -= Time.deltaTime;
		}
	}
	
	/* Inherited initialize methods */
	protected virtual void initAwake() {
		//Get the animator reference on awake
		animator = GetComponent<EnemyAnimation> ();
		
		//Get the agent
		agent = GetComponent<NavMeshAgent> ();
		
		//Get the hitboxes
		hitboxes = GetComponentsInChildren <Hitbox> ();
	}
	
	protected virtual void initStart() {
		
		//Default health unless a subclass has set it
		if (health < 1.0f) {
			health = 100.0f;
		}
		//Seek time default (for seeker, mouse, and diversion bots)
		seekTime = 0.1f;
		
		//Attack time default
		attackTimer = 0.0f;
		
		//Bind to core
		core = GameCore.core;
	}
	
	//Setter/Getter methods
	public void setTarget(Transform newTarget) {
		
		//Stop last wave of tracing
		StopCoroutine(trackTarget());
		
		//Change target
		target = newTarget;
		
		//Set the destination to the target position
		agent.SetDestination(target.position);
		
		//Start Coroutine
		StartCoroutine (trackTarget ());
	}
	
	//Start Update method for the target, update every frame
	protected IEnumerator trackTarget() {
		//Delay a frame
		yield return new WaitForEndOfFrame();
		while (health > 0.0f) {
			//If the game is running
			if (core.isGameRunning()) {
					//Update the new target position
					agent.SetDestination (target.position);

			}
			//Wait another frame
			yield return new WaitForEndOfFrame();
		}
	}
	
	//Take damage
	public virtual void takeDamage(float damage) {
		health -= damage;
		
		if (health <= 0.0f) {
			//Death
			die ();
		}
	}
	
	//Lose all collisions, kill navigation, play death animation, and kill this class after 10 seconds
	public virtual void die() {
		
		//Dead, wont perfom any more actions
		StopAllCoroutines();
		agent.Stop ();
		agent.enabled = false;
		
		//Stop all hitbox collection
		foreach (Hitbox hit in hitboxes) {
			hit.killCollider();
		}
		
		//Play dying animation
		animator.die ();
		GetComponent<AudioSource>().Play();
		
		//Kill this object after 10 seconds
		Destroy(gameObject,10.0f);
	}
	
	//Set the attack timer
	protected void setAttackTimer(float time) {
		attackTimer = time;
	}
	
}
