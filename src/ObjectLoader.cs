/*
 * Singleton that holds the weapon data list. It returns a random entry, a random entry at a
 * position other than a given one, or the entry at a given position.
 */
using UnityEngine;

public class ObjectLoader : MonoBehaviour {
	
	public static ObjectLoader storage;
	public WeaponData[] data;

	void Awake () {
		if (storage == null) {
			storage = this;
		}
		else {
			Destroy(gameObject);
		}
	}


	
	public WeaponData getRandomWeapon() {
		return data[Random.Range(0,data.Length)];
	}

	public WeaponData getRandomWeapon(int index) {

		int random = Random.Range(0,data.Length);
		// index is an array position, not WeaponData.id. The loop re-rolls until it picks a
		// different position.
		while (random == index) {
			random = Random.Range(0,data.Length);
		}
		return data[random];
	}

	public WeaponData getWeapon(int index) {
		return data[index];
	}
}
