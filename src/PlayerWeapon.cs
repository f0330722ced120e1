using UnityEngine;
using System.Collections;

/// <summary>
/// Player's gun: fires hitscan rays with random spread, tracks magazine and reserve ammo, and swaps
/// the loaded WeaponData together with its model.
/// </summary>
public class PlayerWeapon : MonoBehaviour {

//Variables_______________________________________________________________

	//Stats
	private WeaponData data;

	//Calc
	private bool isReloading;
	private float shootTime;
	private int magazine;
	private int remainingAmmo;
	private Vector3 shootingDirection;


	//Modifiers
	private float damageMultiplier;
	private float spreadMultiplier;
	private float jamChance;


	//Objects
	public Transform barrel;
	public Transform referencePoint;
	private Transform model;
	public LayerMask shootingMask;

	//Get other things
	public AudioSource sound;
	public Light weaponLight;
	private GameCore core;
	private WeaponAnimation animator;

//________________________________________________________________________



	void Start () {
		initializeOnStart();
	}


	void Update () {
		performUpdate();
	}


	//Precalc everything to make perfomance A

	private void initializeOnStart () {

		shootTime = 0;
		isReloading = false;

		damageMultiplier = 1f;
		spreadMultiplier = 1f;
		jamChance = 0f;

		core = GameCore.core;

		if (sound == null) sound = GetComponent<AudioSource>();

		// Start always loads the weapon at index 1.
		apply(1);
	}


	private void performUpdate () {
		// The fire cooldown and light fade only advance while the game runs, so pausing freezes
		// both.
		if (core.isGameRunning()) {
			//Shoot
			shootTime -= Time.deltaTime;

			//Fade light
			weaponLight.intensity = Mathf.Lerp(weaponLight.intensity, 0f, Time.deltaTime * 5f);
		}
	}



	///Shooting

	public void fire (bool wasTriggerHeld) {

		// A shot needs the cooldown elapsed, a round in the magazine and no reload in progress.
		if (shootTime <= 0 && magazine > 0 && !isReloading) { //you havent shot for fireRate seconds
			// Semi-auto weapons fire only on a fresh press; holding the trigger never fires again.
			if (data.trigger == TriggerType.SemiAuto && wasTriggerHeld) return;
			// A jam returns before any round is used or the cooldown is set, so the next call may
			// fire.
			if (Random.value < jamChance) return;


			magazine--;
			// The cooldown is the inverse of the fire rate: a fireRate of 8 gives 0.125 s between
			// shots.
			shootTime = 1f / data.fireRate;

			shootingDirection = getRandomDirection();

			//Shoot with raycast
			RaycastHit hit;
			// Range is 300 units; only colliders tagged Enemy take damage, and they must carry a
			// Hitbox.
			if (Physics.Raycast(barrel.position, shootingDirection, out hit, 300f, shootingMask) && hit.collider.CompareTag("Enemy")) { //check for raycast that enemy is layed
				hit.collider.GetComponent<Hitbox>().recieveDamage(data.damage * damageMultiplier);
				UI_HUD.hud.colorCrosshair();
			}

			// Recoil, kickback, muzzle light and sound happen on every shot, hit or miss.
			Player.player.recoil(data.recoil, data.maxRecoil);
			animator.kickback();

			updateHUD();
			weaponLight.intensity = data.brightness;
			sound.Play();
		}
	}


	private Vector3 getRandomDirection () {
		// Offsets x and y by up to ±spreadValue × spreadMultiplier around local forward (z = 1); a
		// spread of 0.02 tilts each axis by at most about 1.1 degrees.
		Vector3 direction = transform.TransformDirection((1f - 2f * Random.value) * data.spreadValue * spreadMultiplier, (1f - 2f * Random.value) * data.spreadValue * spreadMultiplier, 1f); 

		return direction;
	}



	//////Reloading

	public void reload () {
		// A reload already in progress is not restarted.
		if (!isReloading) {
			StartCoroutine(reloadWeapon());
		}
	}


	private IEnumerator reloadWeapon () {

		isReloading = true;
		float time = 0f;

		animator.reload();

		while(time < data.reloadTime) { //reload
			// Reload time only counts while the game runs, so a pause halts the reload.
			if (core.isGameRunning()) time += Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}


		animator.resetReload();

		//reload based on game rules (with or without a reserve ammo clip)
		if (data.magazine - magazine <= remainingAmmo) { //if you have enough bullets to fully reload
			remainingAmmo -= data.magazine-magazine; //you subtract the remaining bullets from the reserve
			magazine = data.magazine; //and you refill the magazine
		}
		else { //if you ran out of bullets but if there are not enough left to fill the magazine
			magazine += remainingAmmo; //you add the remaining bullets to the magazine
			remainingAmmo = 0; //and there is no more reserve
		}

		updateHUD();
		isReloading = false; //tell the script that we are done reloading
	}

	//______________________________________________________________________


	///Load weapon
	public void apply (int index) {
		// Stops a running reload or earlier load so it cannot finish against the new weapon's
		// data.
		StopAllCoroutines();
		StartCoroutine(load(index));
	}


	private IEnumerator load (int index) {
		// A stopped reload coroutine never clears isReloading itself, so it is reset here.
		isReloading = false;
		shootTime = 0;

		// Gives ObjectLoader one frame to create its storage.
		if (ObjectLoader.storage == null) {
			yield return new WaitForEndOfFrame();
		}

		// A non-negative index picks that weapon; a negative one picks at random, excluding the
		// current weapon's id when one is loaded.
		if (index > -1) {
			data = ObjectLoader.storage.getWeapon(index);
		}
		else if (data == null) { //if no weapon was specified and there is no active weapon we simply load a random one
			data = ObjectLoader.storage.getRandomWeapon();
		}
		else { //if there is an active weapon, we load a different one
			data = ObjectLoader.storage.getRandomWeapon(data.id);
		}

		magazine = data.magazine;
		// Reserve is counted in whole magazines: a reserve of 3 with a 30-round magazine gives 90
		// spare rounds.
		remainingAmmo = data.reserve * data.magazine;
		Player.player.setSettleSpeed(data.settleSpeed);

		//Prepare model

		if (model != null) {
			// The old model is destroyed before the new clone is parented to the reference point
			// with zero local offset and rotation.
			Destroy(model.gameObject);
		}

		GameObject clone = (GameObject) Instantiate(data.mesh);
		model = clone.transform;
		clone.transform.parent = referencePoint;
		clone.transform.localEulerAngles = Vector3.zero;
		clone.transform.localPosition = Vector3.zero;
		clone.SetActive(true);

		// The animator comes from the new model, so every weapon mesh needs its own
		// WeaponAnimation.
		animator = clone.GetComponent<WeaponAnimation>(); //get animation script that is on clone


		//Sound
		sound.clip = data.sound;


		updateHUD();
	}

	//Weapon modifiers

	private void updateHUD () {
		// The HUD may not exist yet when the first weapon loads.
		if (UI_HUD.hud != null) {
			UI_HUD.hud.updateWeaponName(data.weaponName);
			UI_HUD.hud.updateAmmo(magazine, remainingAmmo);
		}
	}

	/// <summary>
	/// Modifiers persist until reset; loading a new weapon leaves them unchanged.
	/// </summary>
	public void setDamageMultiplier (float multiplier) {
		damageMultiplier = multiplier;
	}

	public void resetDamage () {
		damageMultiplier = 1f;
	}

	public void setSpreadMultiplier (float multiplier) {
		spreadMultiplier = multiplier;
	}

	public void resetSpread () {
		spreadMultiplier = 1f;
	}

	public void setJamChance (float chance) {
		jamChance = chance;
	}

	public void resetJamChance () {
		jamChance = 0f;
	}


}





/// <summary>
/// Per-weapon shooting feel; brightness is the muzzle light intensity set on each shot.
/// </summary>
[System.Serializable]
public class ShootingDefault {
	public float spreadValue; //from 0.1f and down
	public float recoil; //1 and up
	public float maxRecoil; //1 and up
	public float brightness; //1 and up fairly good


	public ShootingDefault (float spread, float Recoil, float MaxRecoil, float Brightness) {
		spreadValue = spread;
		recoil = Recoil;
		maxRecoil = MaxRecoil;
		// Only brightness is clamped, to 0..8; the other values are stored as given.
		brightness = Mathf.Clamp(Brightness, 0f, 8f);
	}


	public void reset (ShootingDefault backup) {
		spreadValue = backup.spreadValue;
		recoil = backup.recoil;
		maxRecoil = backup.maxRecoil;
		brightness = backup.brightness;
	}
}
