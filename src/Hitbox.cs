using UnityEngine;

public class Hitbox : MonoBehaviour {

	//Enemy (if an enemy)
	public Enemy enemy;
	public Boss boss;
	
	//Hitbox Collider
	private Collider objectCollider;
	
	//Kill multiplier
	public float multiplier = 1.0f;
	
	private void Start () {
		objectCollider = GetComponent<Collider>();
	}
	
	//Recieve damage
	public void recieveDamage(float damage) {
		//Deal damage
		if (enemy != null) {
			enemy.takeDamage(damage * multiplier);
		}
		if (boss != null) {
			boss.takeDamage(damage * multiplier);
		}
	}
	
	//Kill Object
	public void killCollider() {
		objectCollider.enabled = false;
	}
	
}
