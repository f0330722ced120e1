using UnityEngine;

//Enemy Animations
public static class EnemyData {
	
	//Variety of attack animations the enemies are capable of 
	public static int[] attackAnimations = {1825746865,466984743,-2099458403} ;
}

public class EnemyAnimation : MonoBehaviour {

	//Animator to control the animations
	private Animator animator;
	//Variety of attack animations the enemies are capable of 
	private int[] attackHashes;
	private int walkHash;
	private int idleHash;

	private void Awake() {
		//Get component
		animator = GetComponent<Animator>();
		
		walkHash = Animator.StringToHash("Base.Walk");
		attackHashes = new int[2];
		attackHashes[0] = Animator.StringToHash("Base.Attack A");
		attackHashes[1] = Animator.StringToHash("Base.Attack B");
		idleHash = Animator.StringToHash("Base.Idle");
	}
	
	/*                        Attack Methods                             */
	//Attack Animation Method
	public void attack() {
		animator.SetTrigger ("Attack");
	
		//Randomly select, to determine the exact animation
		if (Random.value < 0.5f) {
			animator.Play (attackHashes[0]);
		}
		else {
			animator.Play (attackHashes[1]);
		}
	}	
	
	//Run toward the player (aggro, target acqured)
	public void walk() {
		animator.Play (walkHash);
	}
	
	//Idle animation, when player is out of range, or enemy is doing an action like diping
	public void idle() {
		animator.Play (idleHash);
	}
	
	//Death animation
	public void die() {
		animator.Play ("Base.Die");
	}

	//Is the enemy attacking
	public bool isAttacking() {
		int nameHash = animator.GetCurrentAnimatorStateInfo (0).nameHash;
		return (nameHash == attackHashes[0] || nameHash == attackHashes[1]);
	}
	
	public void setRange(bool newState) {
		animator.SetBool ("InRange", newState);
	}
}
