//Stand-in for the Standard Assets' ImageEffectBase: a material made once from the effect's shader
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	public Shader shader;
	Material effectMaterial;

	protected Material material {
		get {
			if (effectMaterial == null) {
				effectMaterial = new Material(shader);
			}
			return effectMaterial;
		}
	}
}
