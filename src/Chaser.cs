using UnityEngine;

//Chaser enemy, it runs at the player
public class Chaser : Enemy {
	
	//Raycast variables
	private RaycastHit hit;
	private Vector3 raycastStart;
	
	//Detection triggers
	private SphereCollider sphere;
	
	public Chaser() {
		
	}
	
	//*********** AI SECTION **********//
	//Check when the test dummy comes near
	//If the enemy is within range do this
	void OnTriggerEnter(Collider other) {
		if (other.transform == target && health > 0) {
			animator.setRange (true);
		}
	}
	
	//As the dummy remains in range do the following
	void OnTriggerStay(Collider other) {
		//Determine the AI Behavior
		determineBehaviour(other);
	}
	
	//When the dummy leaves the enemy do this
	void OnTriggerExit(Collider other) {
		if (other.transform == target && health > 0) {
			animator.setRange (false);
			walk ();
		}
	}
	
	/*                                 Inherited Methods                                     */
	protected override void initAwake() {
		sphere = GetComponent<SphereCollider>();
		
		//Call base class method
		base.initAwake ();
	}
	
	protected override void initStart() {
		health = 500.0f;
		//Call base class method (always last)
		base.initStart ();
	}
	
	/*                                Helper Methods                                        */
	private void determineBehaviour(Collider other) {
		if (core.isGameRunning ()) {
			
		//If the target implements colliders with this instance
		if (other.transform == target && health > 0) {
			//Update the start of the ray
			updateRayStart ();
			
			//If enemy is within melee proximity
			if (Physics.Raycast(raycastStart, transform.forward,out hit,sphere.radius)) {
				//If within attacking range
				if (hit.transform == target) {
					//If not attacking
					if (!animator.isAttacking () && attackTimer <= 0.0f) {
						attack ();
						CancelInvoke();
						Invoke("dealDamage",0.5f);
					}
				}
				//Not within range of melee
				else {
					//If not attacking and within proximity(seek or run)
					if (!animator.isAttacking ()) {
						//Still try to pursue by running at player
						//Chasers don't have a limited trigger range
						walk ();
					}
				}
			}
			//Out of sight range, should never happen
			else {
				walk ();
			}
		}
		}
	}

	//Bind the raycast to the center of head
	private void updateRayStart() {
		raycastStart.x = transform.position.x;
		raycastStart.y = transform.position.y + 1.0f;
		raycastStart.z = transform.position.z;
	}
	
	//Attack
	private void attack() {
		agent.Stop ();
		agent.velocity = Vector3.zero;
		animator.attack ();
	}
	
	//Conserve energies, aka: stop moving when enemy is close
	private void idle() {
		agent.Stop ();
		agent.velocity = Vector3.zero;
		animator.idle ();
	}
	
	//Run
	private void walk() {
		agent.Resume ();
		animator.walk ();
	}
	
	public override void die() {
		
		//Remove from the active chasers
		SpawnManager.manager.removeActiveChaser(this);
		
		//Kill enemy
		base.die ();
	}
	
	//Only allow a singular instance of damage: prevent multi-frame per attack
	private void dealDamage() {
		CancelInvoke();
		if (Physics.Raycast(raycastStart, transform.forward,out hit,sphere.radius) && hit.transform == target) {
			Player.player.takeDamage (damage);
		}
	}
	
}
