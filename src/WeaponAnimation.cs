/*
 * Eases a weapon model between its rest pose, captured in Awake, and its recoil and reload poses.
 * The easing runs each frame while the game runs, or while no GameCore exists. Between reload and
 * resetReload the weapon moves toward reloadPoint; otherwise it moves toward rest. kickback snaps
 * it to recoilPoint and flashes the particles.
 */
using UnityEngine;

public class WeaponAnimation : MonoBehaviour {

	public Transform weapon;
	public Transform recoilPoint;
	public Transform reloadPoint;

	private bool isReloading;

	public float recoverSpeed = 5f;
	private float timeToPause;



	public GameObject particles;

	private Vector3 restPoint;
	private Quaternion restRotation;



	void Awake () {
		initializeOnAwake();
	}


	void Update () {
		updatePosition();
	}


	///Initializers

	private void initializeOnAwake () {
		isReloading = false;
		restPoint = weapon.localPosition;
		restRotation = weapon.localRotation;
		particles.SetActive(false);
	}


	private void updatePosition () {
		if (GameCore.core == null || GameCore.core.isGameRunning()) {
			if (!isReloading) {
				// Time.deltaTime * recoverSpeed closes a fraction of the remaining gap each frame:
				// at 60 fps and a speed of 5, that is about 8% per frame.
				weapon.localPosition = Vector3.Lerp(weapon.localPosition, restPoint, Time.deltaTime * recoverSpeed);
				weapon.localRotation = Quaternion.Lerp(weapon.localRotation, restRotation, Time.deltaTime * recoverSpeed);
			}
			else {
				weapon.localPosition = Vector3.Lerp(weapon.localPosition, reloadPoint.localPosition, Time.deltaTime * recoverSpeed);
				weapon.localRotation = Quaternion.Lerp(weapon.localRotation, reloadPoint.localRotation, Time.deltaTime * recoverSpeed);
			}
		}
	}



	//Effect methods

	public void kickback () {
		weapon.localPosition = recoilPoint.localPosition;
		weapon.localRotation = recoilPoint.localRotation;
		// Cancelling first lets rapid shots restart the 0.1-second timer, instead of an older call
		// hiding the particles early.
		CancelInvoke();
		particles.SetActive(true);

		particles.transform.localEulerAngles = new Vector3(0f, 0f, Random.Range(0, 360));

		Invoke("resetParticles", 0.1f);
	}

	public void reload () {
		isReloading = true;
	}

	public void resetReload () {
		isReloading = false;
	}


	private void resetParticles () {
		CancelInvoke();
		particles.SetActive(false);
	}
}
