/*
 * Holds boss tuning as a ScriptableObject asset: health, meteor and sword counts, meteor and laser
 * damage, arena bounds, spawn and portal positions, sword points, sword materials and colour, and
 * an animation delay.
 */
using UnityEngine;

[System.Serializable]
public class BossData : ScriptableObject
{
	
	public float health;
	public int meteorAmount;
	public int swordAmount;
	public float meteorDamage;
	public float laserDamage;
	public Vector2 parkBoundsX;
	public Vector2 parkBoundsY;
	public Vector3 overheadSpawn;
	public Vector3 leftPortal;
	public Vector3 rightPortal;
	public Vector3[] swordPoints;
	public Material swordMaterial;
	public Material redSword;
	public Material blueSword;
	public Color defaultSwordColor;
	public float animationDelay;
}
