//Stand-in for NGUI's widgets (a paid add-on of the engine, not served): text and textures that the screen print lists
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UITexture : MonoBehaviour {
	public Color color = Color.white;
	public Texture mainTexture;
}
