/*
 * Holds two fixed six-entry tables, one of weapon stats and one of shooting parameters, and
 * returns a random entry from each.
 */
using UnityEngine;

public static class WeaponValues {
	
	public static WeaponDefault[] statDefaults = {
		new WeaponDefault(0, "Semi", TriggerType.SemiAuto, 15, 10, 700, 2, 2.0f),
		new WeaponDefault(1, "Revolver", TriggerType.SemiAuto, 50, 5, 6, 2, 2.3f),

		new WeaponDefault(2, "Skorpion", TriggerType.Auto, 25, 15, 20, 5, 2.5f),
		new WeaponDefault(3, "UMP", TriggerType.Auto, 35, 7.5f, 25, 4, 2.2f),

		new WeaponDefault(4, "M4", TriggerType.Auto, 40, 8, 30, 3, 2.7f),
		new WeaponDefault(5, "AK47", TriggerType.Auto, 60, 6, 30, 3, 2.9f)
	}; //never manipulate the values of this array

	public static ShootingDefault[] shootingDefaults = {
		new ShootingDefault(0.01f, 4, 30, 3),
		new ShootingDefault(0.01f, 5, 30, 3),

		new ShootingDefault(0.02f, 3, 20, 2),
		new ShootingDefault(0.03f, 4, 25, 2.5f),

		new ShootingDefault(0.015f, 7, 40, 3),
		new ShootingDefault(0.02f, 10, 45, 5)
	}; //never manipulate the values of this array



	/// <summary>
	/// The int overload of Random.Range excludes its upper bound, so indexes 0 to 5 are possible.
	/// The shared array element itself is returned, so changes to the result change the table.
	/// </summary>
	public static WeaponDefault getRandomStats () {
		return statDefaults[Random.Range(0, statDefaults.Length)];
	}



	/// <summary>
	/// Drawn separately from getRandomStats, so paired calls may pick different indexes.
	/// </summary>
	public static ShootingDefault getRandomShoot () {
		return shootingDefaults[Random.Range(0, shootingDefaults.Length)];
	}
}
