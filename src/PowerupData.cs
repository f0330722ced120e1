/*
 * Asset holding health regen and health debuff textures, each with its multiplier.
 */
using UnityEngine;

public class PowerupData : ScriptableObject {
	public Texture2D healthRegenTexture;
	public float healthRegenMultiplier;
	public Texture2D healthDebuffTexture;
	public float healthDebuffMultiplier;
}
