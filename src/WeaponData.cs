/*
 * Weapon definition asset: id, name, trigger type, damage and fire rate, magazine and reserve
 * sizes, reload time, spread and recoil tuning, brightness, model and firing sound.
 */
using UnityEngine;

[System.Serializable]
public class WeaponData : ScriptableObject {
	
	public int id;
	public string weaponName;
	public TriggerType trigger;
	public float damage;
	public float fireRate;
	public int magazine;
	public int reserve;
	public float reloadTime;
	public float spreadValue;
	public float recoil;
	public float maxRecoil;
	public float settleSpeed;
	public float brightness;
	public GameObject mesh;
	public AudioClip sound;
}
