using UnityEngine;

/// <summary>
/// Attaching this script to a camera makes it possible to use the specified transform to set
/// the source camera's region upper-left and bottom-right corners, essentially creating a "viewport".
/// A good example of this would be to make it follow the top-left and bottom-right corners
/// of the screen, essentially "canceling out" the effect of UI scaling and always keeping it
/// at a 1:1 ratio with the screen.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera; // Camera used to draw the UI
	public Transform topLeft; // Transform used to calculate the top-left corner
	public Transform bottomRight; // Transform used to calculate the bottom-right corner
	public float fullSize = 1f; // Camera's size when the transforms are at the edge of the screen

	Camera mCam;

	/// <summary>
	/// Cache the camera.
	/// </summary>

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Update the camera's rectangle and size based on the transform.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint( topLeft.position );
			Vector3 br = sourceCamera.WorldToScreenPoint( bottomRight.position );
			// Screen y grows upward, so the rect's bottom edge is br.y. Dividing by the screen
			// size gives viewport units: tl.x 100 and br.x 500 on a 1000 px screen give x 0.1 and
			// width 0.4.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// Size scales with the rect's height. A rect at half the screen height gives fullSize
			// * 0.5.
			float size = fullSize * rect.height;

			// Assigns only on change, since this runs every frame, in edit mode too.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
