using UnityEngine;

/// <summary>
/// Runs outside Play mode, so the ramp shows while editing.
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
public class ColorCorrectionEffect : ImageEffectBase
{
	/// <summary>
	/// Passed to the shader as _RampTex on every rendered frame.
	/// </summary>
	public Texture textureRamp = null;
	
	// Called by the camera to apply the image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		// Write the tweaked texture to the effect's shader
		material.SetTexture("_RampTex", textureRamp);
	
		// Apply the image effect by running it through the graphics blitting function
		Graphics.Blit (source, destination, material);
	}
}
