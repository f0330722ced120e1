using UnityEngine;
using System.Collections;

[System.Serializable]
//PlayerRotationData* stores the player camera's rotation-specific variables.
public class PlayerRotationData {
	
	
	//Public, serialized variables
	public float sensitivityX = 15.0f;
	public float sensitivityY = 10.0f;
	public float minY = - 60.0f;
	public float maxY = 60.0f;
	
	public PlayerRotationData() {
		
	}
	
	//Set the sensitivty values depending on editor prefs, apply settings from menu
	public void applySensitivitySettings() {
		
		//Obtain previously saved mouse settings
		Vector2 mouse = GameCore.core.getMouseSensitivity ();
		
		//Apply mouse settings
		sensitivityX = mouse.x;
		sensitivityY = mouse.y;
	}
}

[RequireComponent (typeof(CharacterController))]
//Player* instance of the player, including recoil, and attacking
public class Player : MonoBehaviour {
	
	
	//Singleton method, only one player
	public static Player player;
	//The characterController for each move
	private CharacterController controller;
	
	//The data associated with player rotation (sensitivity) serialized
	public PlayerRotationData rotationData;
	//Serialized public variables for player movement
	public float speed = 5.0f;
	public float jumpSpeed = 8.0f;
	
	private Vector3 walkDirection;
	
	//Camera Objectss
	public Camera mainCamera;			//Main camera, the camera that gets sound effects
	public Camera weaponCamera;		//Weapon Camera (FOV = 40), render overlay
	//Camera recoil variables
	public float recoilSettle = 6.0f;
	private float yCameraRotation;
	private float cameraRecoil;
	private Quaternion localCameraRotation;
	
	//The weapon script associated with player weaponry
	public PlayerWeapon weapon;
	
	//Did the gun trigger exist in the last frame
	bool wasTriggerHeld;
	
	//Sound
	public AudioSource deathClip;
	
	//Player Health Variables
	private float health;
	private float regenRate;
	private float damageMultiplier;
	
	//Locks
	private bool masterLock;
	private bool healthLock;
	private bool moveLock;
	
	//Core reference
	private GameCore core;
	
	private void Awake() {
		if (player == null) {
			player = this;
		}
		//Destroy non-singleton instances
		else {
			Destroy (gameObject);
		}
	}
	
	private void Start() {
		initialize ();
	}
	
	private void Update() {
		playActions();
		regenerateHealth ();
	}
	
	//LateUpdate, so that camera movement and recoil is applied accurately
	private void LateUpdate() {
		performLateUpdate();
	}
	
	//Initialize locks, health and bindings
	private void initialize() {
		
		//Init Health
		masterLock = false;
		healthLock = false;
		moveLock = false;
		
		health = Defaults.PLAYER_HEALTH;
		regenRate = Defaults.PLAYER_REGEN;
		damageMultiplier = Defaults.PLAYER_MULTIPLIER;
	
		//Controller bind
		controller = GetComponent<CharacterController> ();
		
		//Core applies
		core = GameCore.core;
	}
	
	//Combine all update methods
	private void playActions() {
		//If not paused
		if (core.isGameRunning () && !masterLock) {
			//If movement is allowed
			if (!moveLock) {
				move ();
			}
			turn ();
			//When using left-click
			if (Input.GetMouseButton(0)) {
				//Fire
				shoot();
			}
			
			//When using r
			if (Input.GetKeyUp(KeyCode.R)) {
				reload ();
			}
			
		}
	}	
	
	//Combine all late update methods
	private void performLateUpdate() {
		//Apply camera recoil to augment other movements
		maintainRecoil();
		modifyCameras ();
		
		//Update all trigger inputs
		checkTrigger ();		//Check the trigger condition on the end of every frame
		
	}
	
	//Move the character based upon inputs
	private void move() {
		//If the user is on the ground, allow movement and jumping
		if (controller.isGrounded) {	//Check if character is on the ground
			
			//Get walking direction
			walkDirection.x = Input.GetAxis("Horizontal");
			walkDirection.y = 0.0f;
			walkDirection.z = Input.GetAxis("Vertical");
			
			//Walk direction (-0.1 ~ 0.1)
			walkDirection = transform.TransformDirection(walkDirection);
			walkDirection *= speed;
			
			//Jump if space is pressed
			if (Input.GetKeyUp(KeyCode.Space)) {
				walkDirection.y = jumpSpeed;
			}
			
		}
		//Controller class (provided my unity) for moving and colliding on the ground and air
		walkDirection.y += Physics.gravity.y * Time.deltaTime * 2.0f;
		controller.Move(walkDirection * Time.deltaTime);
	}
	
	//Turn the character (camera rotationY) and the character rotationX according to the mouse
	//Lock rotation of the camera (x) and the player model (y) to their own axis
	private void turn() {
		//Apply rotations depending on input
		transform.Rotate(0.0f,Input.GetAxis ("Mouse X") * rotationData.sensitivityX,0.0f);
		yCameraRotation += Input.GetAxis ("Mouse Y") * rotationData.sensitivityY;
		//Clamp camera movement angles
		yCameraRotation = Mathf.Clamp (yCameraRotation, rotationData.minY, rotationData.maxY);
	}
	
	//Apply all camera modifications (lerping based upon recoil rotation and FOV)
	private void modifyCameras() {
		//Add the rotation to the player FOV camera, adding recoil
		localCameraRotation = Quaternion.Euler(-yCameraRotation - cameraRecoil, mainCamera.transform.localEulerAngles.y, mainCamera.transform.localEulerAngles.z);
		mainCamera.transform.localRotation = Quaternion.Slerp(mainCamera.transform.localRotation,localCameraRotation,Time.deltaTime * 12.0f);
	}
	
	
	//Shoot when pressing left-click
	private void shoot() {
		weapon.fire (wasTriggerHeld);
	}
	
	//Pressing r
	private void reload() {
		weapon.reload ();
	}
	
	//Recoil camera
	public void recoil(float strength, float maxRecoil) {
		cameraRecoil += strength;
		cameraRecoil = Mathf.Clamp (cameraRecoil, 0.0f, maxRecoil);
	}
	//Maintain the recoil application to camera rotation
	public void maintainRecoil() {
		cameraRecoil = Mathf.Lerp (cameraRecoil, 0.0f, Time.deltaTime * recoilSettle);
	}
	//Set the recoil settle speed
	public void setSettleSpeed(float speed) {
		recoilSettle = speed;
	}
	
	
	
	//Update the mouse input
	private void checkTrigger() {
		wasTriggerHeld = Input.GetMouseButton (0);
	}
	
	//Get the weapon the player is holding
	public PlayerWeapon getWeapon() {
		return weapon;
	}
	
	
	//Change player weapon randomly (for items)
	public void selectRandomWeapon() {
		weapon.apply (-1);
	}
	
	//Take damage from enemies/bosses
	public void takeDamage(float damage) {
		if (!healthLock) {
			health -= (damage * damageMultiplier);
			
			if (UI_HUD.hud != null) {
				UI_HUD.hud.updateHealth (health,Defaults.PLAYER_HEALTH);
			}
			
			//Kill
			if (health < 0) {
				//Lock health and all movement
				masterLock = true;
				healthLock = true;
				deathClip.Play();
				
				//Display losing screen and end the game
				UI_Endgame.endgame.fadeInLose ();
				StartCoroutine(Game_Manager.manager.endGame());
			}
		}
	}
	
	//Regenerate health overtime
	private void regenerateHealth() {
		//If health is below max, regenerate until reached((effect lasts till death, not around boss scene)
		if (health < Defaults.PLAYER_HEALTH && health > 0) {
			health += regenRate * Time.deltaTime;
			
			//Bound health at the maximum
			if (health > Defaults.PLAYER_HEALTH) {
				health = Defaults.PLAYER_HEALTH;
			}
			
			if (UI_HUD.hud != null) {
				UI_HUD.hud.updateHealth (health,Defaults.PLAYER_HEALTH);
			}
		}
	}
	
	
	//Get the health value to display
	public float getHealth() {
		return health;
	}
	
	//Set the master lock
	public void setMasterLock(bool newState) {
		masterLock = newState;
	}
	
	//Get the master lock status
	public bool getMasterLock() {
		return masterLock;
	}
	
	//Set the health lock
	public void setHealthLock(bool newState) {
		healthLock = newState;
	}
	
	//Get the health lock state
	public bool getHealthLock() {
		return healthLock;
	}
	
	//Get the status of the move lock
	public bool getMoveLock() {
		return moveLock;
	}
	
	//Set the move lock
	public void setMoveLock(bool newState) {
		moveLock = newState;
	}
	
	//Set the move lock, but set it false after "time" time passes
	public void setMoveLock(float time) {
		if (!moveLock) {
			StartCoroutine (applyMoveLock(time));
		}
	}
	//Lock movement for the given time, not counting paused time
	public IEnumerator applyMoveLock(float time) {
		moveLock = true;
		for (int i = 0; i < 10; i++) {
			if (core.isGamePaused()) {
				i--;
			}
			yield return new WaitForSeconds(time/10.0f);
		}
		
		moveLock = false;
	}
	

	//Set the health regeneration multiplier
	public void setHealthRegen(float multiplier) {
		regenRate *= multiplier;
	}
	//Reset the health regen
	public void resetHealthRegen() {
		regenRate = Defaults.PLAYER_REGEN;
	}
	
	//Set the damage multiplier
	public void setDamageMultiplier(float multiplier) {
		damageMultiplier = multiplier;
	}
	//Reset the damage multiplier
	public void resetDamageMultiplier() {
		damageMultiplier = Defaults.PLAYER_MULTIPLIER;
	}
	
}

//class PlayerCamera* camera represents the player camera specific movement and recoil
public class PlayerCamera : MonoBehaviour {
	
	//View camera (Main Camera) that's controlled
	public Camera viewCamera;
	//Weapon camera (PlayerCamera.WeaponCamera.Camera) that varies FOV only
	public Camera weaponCamera;
	//Transform of the transform component of the viewCamera
	private Transform cameraTransform;
	//Data associated with camera rotation
	public PlayerRotationData rotationData;
	//Move pitch
	private float yRotation;
	//Recoil direction and strength
	private float maxRecoilAmount;
	private float recoilValue;
	//Recoil point data structure
	public Transform recoilPoint;
	//Final camera position
	private Quaternion finalCameraAngle;
	private Quaternion finalRecoil;
	
	//Constructor
	public PlayerCamera() {
		
	}
	
	//Bind cameraTransform, 
	void Start () {
		cameraTransform = viewCamera.transform;
		yRotation = 0.0f;
		maxRecoilAmount = 60.0f;
		recoilValue = 0.0f;
	}
	
	//Move recoil each frame
	//Look around() to account for normal move
	void Update () {
		rotate ();
	}
	
	//Rotate recoilPoint
	void LateUpdate() {
		applyCameraRotations ();
	}
	
	//Determine camera rotation (pitch)
	private void rotate() {
		//Take user's mouse input in the Y
		yRotation += Input.GetAxis("Mouse Y") * rotationData.sensitivityY;
	}
	
	//Set the recoil (up or down)
	public void recoil(float strength) {
		recoilValue += strength;	
	}
	
	//Apply both recoil and camera rotation to cameras
	private void applyCameraRotations() {
		//Bound camera to +-
		yRotation = Mathf.Clamp (yRotation,rotationData.minY,rotationData.maxY);
		//Rotate cams up if recoil
		if (recoilValue > 0) {
			//Create the final recoil point
			finalRecoil = Quaternion.Euler(maxRecoilAmount,0.0f,0.0f);
			//Rotate the recoil point to the final recoil point
			recoilPoint.rotation = Quaternion.Slerp(recoilPoint.rotation,finalRecoil,Time.deltaTime);
			//Rotate the view camera to the recoil point angle less the pitch (even though recoilPoint points at center, still works)
			cameraTransform.localEulerAngles = new Vector3(recoilPoint.localEulerAngles.x - yRotation,cameraTransform.localEulerAngles.y,cameraTransform.localEulerAngles.z);
			recoilValue -= Time.deltaTime;
		}
		else {
			recoilValue = 0.0f;
			//Create the final recoil point
			finalRecoil = Quaternion.Euler(Vector3.zero);
			//Rotate the recoil point to the final recoil point
			recoilPoint.rotation = Quaternion.Slerp(recoilPoint.rotation,finalRecoil,Time.deltaTime);
			//Rotate the view camera to the recoil point angle less the pitch (even though recoilPoint points at center, still works)
			cameraTransform.localEulerAngles = new Vector3(recoilPoint.localEulerAngles.x - yRotation,cameraTransform.localEulerAngles.y,cameraTransform.localEulerAngles.z);
		}
		
	}

}

//Class PlayerChar* represents the player character
public class PlayerChar : MonoBehaviour {


	//Constructor
	public PlayerChar() {

	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
