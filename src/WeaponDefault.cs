/*
 * Serializable record of a weapon's base stats: id, name, trigger type, damage, fire rate,
 * magazine size, reserve and reload time.
 */
using UnityEngine;

[System.Serializable]
public class WeaponDefault {
	public int id;
	public string name;
	public TriggerType trigger;
	public float damage;
	public float fireRate;
	public int magazine;
	public int reserve;
	public float reloadTime;



	public WeaponDefault (int ID, string Name, TriggerType Trigger, float Damage, float FireRate, int Magazine, int Reserve, float ReloadTime) {
		id = ID;
		name = Name;
		trigger = Trigger;
		damage = Damage;
		fireRate = FireRate;
		magazine = Magazine;
		reserve = Reserve;
		reloadTime = ReloadTime;
	}


	/// <summary>
	/// Copies every field, so the new object can be changed without touching other.
	/// </summary>
	public WeaponDefault (WeaponDefault other) {
		id = other.id;
		name = other.name;
		trigger = other.trigger;
		damage = other.damage;
		fireRate = other.fireRate;
		magazine = other.magazine;
		reserve = other.reserve;
		reloadTime = other.reloadTime;
	}


	/// <summary>
	/// Overwrites every field from backup in place, so anything holding this object sees the
	/// restored values.
	/// </summary>
	public void reset (WeaponDefault backup) {
		id = backup.id;
		name = backup.name;
		trigger = backup.trigger;
		damage = backup.damage;
		fireRate = backup.fireRate;
		magazine = backup.magazine;
		reserve = backup.reserve;
		reloadTime = backup.reloadTime;
	}
}
