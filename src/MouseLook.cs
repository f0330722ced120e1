/*
 * Turns the object from mouse movement each frame, in one of three modes chosen by axes.
 * Horizontal turning adds the scaled Mouse X delta to the current yaw. Pitch builds up in
 * rotationY, is clamped, and is written negated as the X Euler angle. Start stops an attached
 * Rigidbody's physics from rotating the object.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Mouse Look")]

public class MouseLook : MonoBehaviour {
	/// 入力値決定ベクトル({0,1,2}で{X軸のみ,Y軸のみ,両軸})
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }

	// 回転の方向。デフォルトでX軸とY軸で２軸操作☆
	public RotationAxes axes = RotationAxes.MouseXAndY;
	
	// X軸に関する感度
	public float sensitivityX = 15F;

	// Y軸に関する感度
	public float sensitivityY = 15F;


	// X軸に関する最小値と最大値
	public float minimumX = -360F;
	public float maximumX = 360F;


	// Y軸に関する最小値と最大値
	public float minimumY = -60F;
	public float maximumY = 60F;

	// Y軸に関する回転
	float rotationY = 0F;
	







	// Update is called once per frame
	void Update () {
		if (axes == RotationAxes.MouseXAndY)
		{	// Read the mouse input axis
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			
			// Clamping the running total rather than the frame delta holds pitch at the limit:
			// with limits of ±60, a total of 70 becomes 60.
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);


		}
		else if (axes == RotationAxes.MouseX) {
			transform.Rotate (0, Input.GetAxis ("Mouse X") * sensitivityX, 0);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;

			rotationY  = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
		}
	}
	
	
	void Start () {

		if (GetComponent<Rigidbody>()) {

			GetComponent<Rigidbody>().freezeRotation = true;
		}

	}
}
