/*
 * Builds the two scenes in code. start clears the engine, registers Main Menu and then Main Game,
 * which makes them indices 0 and 1, and loads one of them. Each builder runs inside Engine.load,
 * which holds back Awake until the builder returns, so every field set here after AddComponent is
 * already in place when the components wake. Objects left inactive here are not woken. Templates
 * that later code copies are handed to Engine.prefab, which takes them out of the scene so they
 * neither update nor wake.
 */
using UnityEngine;

//Builds the game's two scenes in code, as the engine builds them from its scene files; art is blank
public static class Scenes {

	//A fresh world with both scenes registered, then the scene given is loaded
	public static void start (int scene, int seed) {
		// The seed goes to the engine's random generator, so the same seed and the same commands
		// replay the same game.
		Engine.reset(seed);
		// Registration order sets the scene index, and that index is what start and LoadLevel
		// take.
		Engine.addScene("Main Menu", buildMenu);
		Engine.addScene("Main Game", buildGame);
		Engine.load(scene);
	}

	/// <summary>
	/// The position is local: under a parent, x, y and z are offsets from it, and with a null
	/// parent they are world coordinates.
	/// </summary>
	static GameObject make (string name, Transform parent, float x, float y, float z) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject make (string name, Transform parent) {
		return make(name, parent, 0, 0, 0);
	}

	static UILabel label (string name, Transform parent, string text) {
		UILabel label = make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UITexture picture (string name, Transform parent, Texture2D texture) {
		UITexture picture = make(name, parent).AddComponent<UITexture>();
		picture.mainTexture = texture;
		return picture;
	}

	/// <summary>
	/// A 1 by 1 texture that carries only a name, which the screen command prints in place of art.
	/// </summary>
	static Texture2D blank (string name) {
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return texture;
	}

	static Material material (string name) {
		Material material = new Material(null);
		material.name = name;
		return material;
	}

	static BoxCollider box (GameObject go, Vector3 center, Vector3 size, bool trigger) {
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.center = center;
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	//Scene 0
	static void buildMenu () {
		make("GameCore", null).AddComponent<GameCore>();
		GameObject view = make("Main Camera", null, 0, 1, -10);
		// The tag lets lookups of the main camera by tag find this object.
		view.tag = "MainCamera";
		view.AddComponent<Camera>();
		view.AddComponent<MouseLook>();

		GameObject menu = make("Menu", null);
		UI_Main_Menu mainMenu = menu.AddComponent<UI_Main_Menu>();
		UI_Loader loader = menu.AddComponent<UI_Loader>();
		// Play and Credits are children of Main Panel, so turning the panel off hides both of them
		// at once.
		loader.mainMenu = make("Main Panel", menu.transform);
		mainMenu.buttons = new GameObject[] {
			label("Play", loader.mainMenu.transform, "Play").gameObject,
			label("Credits Button", loader.mainMenu.transform, "Credits").gameObject
		};
		// Starts inactive, and Engine.wake skips objects that are not active in the hierarchy, so
		// Credits gets no Awake during the load.
		mainMenu.credits = label("Credits", menu.transform, "Made by the park's boss fight team").gameObject;
		mainMenu.credits.SetActive(false);
		loader.loadScreen = label("Loading", menu.transform, "Loading...").gameObject;
		loader.loadScreen.SetActive(false);

		UI_Flicker title = make("Title", null).AddComponent<UI_Flicker>();
		title.textures = new Texture2D[] { blank("title"), blank("title glitch a"), blank("title glitch b") };
		title.frameOrder = new int[] { 1, 1, 2, 1, 3 };
		// The title starts on the first of its three textures.
		title.GetComponent<UITexture>().mainTexture = title.textures[0];

		// This label can be reached from the command line with 'click TestButton' followed by a
		// method name.
		label("TestButton", null, "Test").gameObject.AddComponent<testClick>();
		make("Loader", null).AddComponent<SimpleLoader>();
	}

	//Scene 1
	static void buildGame () {
		// A solid 200 by 2 by 200 box centred 1 below the origin, so its top lies at y 0.
		box(make("Ground", null, 0, -1, 0), Vector3.zero, new Vector3(200, 2, 200), false);

		//The player, its camera and weapon
		GameObject body = make("Player", null, 0, 1, 0);
		Player player = body.AddComponent<Player>();
		player.deathClip = body.AddComponent<AudioSource>();
		// As a child of Player, 0.6 up from a body at y 1, the camera sits at y 1.6 and moves with
		// the body.
		GameObject view = make("Main Camera", body.transform, 0, 0.6f, 0);
		view.tag = "MainCamera";
		player.mainCamera = view.AddComponent<Camera>();
		view.AddComponent<ColorCorrectionEffect>().textureRamp = blank("ramp");
		player.weaponCamera = make("Weapon Camera", view.transform).AddComponent<Camera>();
		player.weaponCamera.fieldOfView = 40;
		GameObject gun = make("Weapon", view.transform);
		PlayerWeapon weapon = gun.AddComponent<PlayerWeapon>();
		weapon.barrel = make("Barrel", gun.transform, 0.2f, -0.1f, 0.6f).transform;
		weapon.referencePoint = make("Model Point", gun.transform, 0.2f, -0.2f, 0.4f).transform;
		weapon.weaponLight = gun.AddComponent<Light>();
		weapon.weaponLight.intensity = 0;
		weapon.sound = gun.AddComponent<AudioSource>();
		// 1 << 2 is 4, so ~4 clears only bit 2. The mask therefore takes every layer except 2,
		// which is the layer given to the chaser, fountain and kiosk below.
		weapon.shootingMask = ~(1 << 2);
		player.weapon = weapon;

		//The boss, its data and attacks
		GameObject giant = make("Boss", null, 0, 0, 40);
		// The boss shares the Ignore Missile tag with the missiles. Hits land on its child Boss
		// Hitbox, which is tagged Enemy.
		giant.tag = "Ignore Missile";
		giant.AddComponent<Animator>();
		giant.AddComponent<BossAnimations>();
		Boss boss = giant.AddComponent<Boss>();
		BossData data = ScriptableObject.CreateInstance<BossData>();
		// This matches the 'Boss 5000 / 5000' text the HUD starts with.
		data.health = 5000;
		data.meteorAmount = 20;
		data.swordAmount = 15;
		data.meteorDamage = Defaults.BOSS_METEOR_DMG;
		data.laserDamage = Defaults.BOSS_LASER_DOT;
		data.parkBoundsX = new Vector2(-30, 30);
		data.parkBoundsY = new Vector2(-20, 30);
		data.overheadSpawn = new Vector3(0, 40, 10);
		// These are world points. The portal children below sit at x -8 and 8, y 6, under a boss
		// at z 40, which puts them at exactly these points.
		data.leftPortal = new Vector3(-8, 6, 40);
		data.rightPortal = new Vector3(8, 6, 40);
		data.animationDelay = 1;
		boss.bossData = data;
		BossMeteors meteors = giant.AddComponent<BossMeteors>();
		meteors.selfPortals = new Animator[] {
			make("Left Portal", giant.transform, -8, 6, 0).AddComponent<Animator>(),
			make("Right Portal", giant.transform, 8, 6, 0).AddComponent<Animator>()
		};
		// Meteors have radius 5 and deal the default meteor damage. The swords and pins below use
		// fixed damage of 10 and 5, both with radius 3.
		meteors.meteorPrefab = missile("Meteor", MeteorType.None, Defaults.BOSS_METEOR_DMG, 5);
		meteors.foreheadReferencePoint = make("Forehead", giant.transform, 0, 7, -3).transform;
		BossSwords swords = giant.AddComponent<BossSwords>();
		swords.swordPrefab = missile("Sword", MeteorType.Sword, 10, 3);
		swords.pinPrefab = missile("Pin", MeteorType.Pin, 5, 3);
		BossApocalypse apocalypse = giant.AddComponent<BossApocalypse>();
		// Both attacks draw from one shared meteor template.
		apocalypse.meteorPrefab = meteors.meteorPrefab;
		apocalypse.pillarPrefab = make("Pillar", null);
		Engine.prefab(apocalypse.pillarPrefab);
		GameObject bossHitbox = make("Boss Hitbox", giant.transform);
		bossHitbox.tag = "Enemy";
		box(bossHitbox, new Vector3(0, 4, 0), new Vector3(4, 8, 4), false);
		// Hitbox.boss sends hits on this box to the boss. The chaser's box uses Hitbox.enemy
		// instead.
		bossHitbox.AddComponent<Hitbox>().boss = boss;

		//Chasers
		SpawnManager spawns = make("Spawn Manager", null).AddComponent<SpawnManager>();
		// The spawn points are children of a manager at the origin, so they sit at z 32 to 34,
		// just in front of the boss at z 40.
		spawns.chaserSpawnPoints = new Transform[] {
			make("Spawn Left", spawns.transform, -6, 0, 34).transform,
			make("Spawn Right", spawns.transform, 6, 0, 34).transform,
			make("Spawn Front", spawns.transform, 0, 0, 32).transform
		};
		spawns.playerTarget = body.transform;
		GameObject chaser = make("Chaser", null);
		// Layer 2 keeps the chaser body out of the weapon's shooting mask. Its Chaser Hitbox child
		// keeps the layer it was made with.
		chaser.layer = 2;
		chaser.AddComponent<Animator>();
		chaser.AddComponent<EnemyAnimation>();
		chaser.AddComponent<NavMeshAgent>().stoppingDistance = 1.2f;
		// A trigger sphere of radius 2, centred 1 up, separate from the solid hitbox child.
		SphereCollider sight = chaser.AddComponent<SphereCollider>();
		sight.center = new Vector3(0, 1, 0);
		sight.radius = 2;
		sight.isTrigger = true;
		chaser.AddComponent<AudioSource>();
		Chaser enemy = chaser.AddComponent<Chaser>();
		GameObject chaserHitbox = make("Chaser Hitbox", chaser.transform);
		chaserHitbox.tag = "Enemy";
		box(chaserHitbox, new Vector3(0, 1, 0), new Vector3(1, 2, 1), false);
		chaserHitbox.AddComponent<Hitbox>().enemy = enemy;
		// This is called after every part is added, because prefab recurses through children and
		// so marks the hitbox child as a template too.
		Engine.prefab(chaser);
		spawns.chaser = chaser;

		//The fountain and its glitches, to the player's left
		GameObject well = make("Fountain", null, -10, 0, 0);
		well.layer = 2;
		// The trigger box is 2 high and centred 1.5 up, so it spans y 0.5 to 2.5 around x -10. The
		// kiosk uses the same box at x 10.
		box(well, new Vector3(0, 1.5f, 0), new Vector3(5, 2, 5), true);
		Fountain fountain = well.AddComponent<Fountain>();
		fountain.fountainLight = well.AddComponent<Light>();
		fountain.fountainLight.intensity = 0;
		fountain.buffParticles = make("Buff Particles", well.transform).AddComponent<ParticleSystem>();
		fountain.debuffParticles = make("Debuff Particles", well.transform).AddComponent<ParticleSystem>();
		// Six glitch templates. Each gets a buff and a debuff texture named from its prefix, for
		// example 'Dumpster buff'.
		fountain.glitchObjects = new GameObject[] {
			glitch<DumpsterGlitch>("Dumpster"), glitch<GunAccGlitch>("GunAcc"), glitch<GunDmgGlitch>("GunDmg"),
			glitch<InvincGlitch>("Invinc"), glitch<JackGlitch>("Jack"), glitch<VirusGlitch>("Virus")
		};

		//The weapon kiosk, to the player's right
		GameObject stand = make("Weapon Kiosk", null, 10, 0, 0);
		stand.layer = 2;
		box(stand, new Vector3(0, 1.5f, 0), new Vector3(5, 2, 5), true);
		stand.AddComponent<MeshRenderer>();
		WeaponKiosk kiosk = stand.AddComponent<WeaponKiosk>();
		kiosk.lockedMaterial = material("kiosk locked");
		kiosk.readyMaterial = material("kiosk ready");
		make("Display", stand.transform, 0, 2, 0).AddComponent<Rotate>();

		//One WeaponData a row of the presets, sharing one model
		GameObject model = make("Weapon Model", null);
		WeaponAnimation motion = model.AddComponent<WeaponAnimation>();
		motion.weapon = make("Gun", model.transform).transform;
		motion.recoilPoint = make("Recoil Point", model.transform, 0, 0.05f, -0.1f).transform;
		motion.reloadPoint = make("Reload Point", model.transform, 0, -0.3f, 0).transform;
		motion.particles = make("Muzzle Flash", model.transform, 0, 0, 0.5f);
		Engine.prefab(model);
		ObjectLoader loader = make("Object Loader", null).AddComponent<ObjectLoader>();
		// One entry per row of statDefaults. The same index reads shootingDefaults, so the two
		// tables are paired row for row.
		loader.data = new WeaponData[WeaponValues.statDefaults.Length];
		for (int i = 0; i < loader.data.Length; i++) {
			WeaponDefault stats = WeaponValues.statDefaults[i];
			ShootingDefault shooting = WeaponValues.shootingDefaults[i];
			WeaponData w = ScriptableObject.CreateInstance<WeaponData>();
			w.name = stats.name;
			w.id = stats.id;
			w.weaponName = stats.name;
			w.trigger = stats.trigger;
			w.damage = stats.damage;
			w.fireRate = stats.fireRate;
			w.magazine = stats.magazine;
			w.reserve = stats.reserve;
			w.reloadTime = stats.reloadTime;
			w.spreadValue = shooting.spreadValue;
			w.recoil = shooting.recoil;
			w.maxRecoil = shooting.maxRecoil;
			w.brightness = shooting.brightness;
			// Settle speed comes from neither table and is 6 for every weapon.
			w.settleSpeed = 6;
			// Every WeaponData points at the same model template.
			w.mesh = model;
			w.sound = new AudioClip();
			w.sound.name = stats.name + " shot";
			loader.data[i] = w;
		}

		make("GameManager", null).AddComponent<Game_Manager>();
		make("GameCore", null).AddComponent<GameCore>();
		// The train stands at (60, 0, 60), and its start point is 120 away along z at (60, 0,
		// -60).
		Train train = make("Train", null, 60, 0, 60).AddComponent<Train>();
		train.startPoint = make("Train Start", null, 60, 0, -60).transform;
		train.trainCamera = make("Train Camera", train.transform, 0, 3, 0);
		train.trainCamera.AddComponent<Camera>();
		// The train camera starts inactive, so it is not woken at load.
		train.trainCamera.SetActive(false);
		make("Lamp", null, 5, 3, 5).AddComponent<LightFlicker>().light.intensity = 2;
		GameObject scenery = make("Scenery", null, 0, 0, 20);
		scenery.AddComponent<Merger>().mainMaterial = material("park");
		string[] parts = { "Bench", "Tree", "Bin" };
		for (int i = 0; i < parts.Length; i++) {
			// i * 3 - 3 gives x values of -3, 0 and 3, which places Bench, Tree and Bin in a row
			// under Scenery at z 20.
			GameObject part = make(parts[i], scenery.transform, i * 3 - 3, 0, 0);
			part.AddComponent<MeshRenderer>();
			// Each part gets its own one-triangle mesh, named after the part.
			part.AddComponent<MeshFilter>().sharedMesh = new Mesh();
			part.GetComponent<MeshFilter>().sharedMesh.name = parts[i];
			part.GetComponent<MeshFilter>().sharedMesh.vertices = new Vector3[] { Vector3.zero, Vector3.up, Vector3.forward };
		}

		//The interface
		UI_HUD hud = make("HUD", null).AddComponent<UI_HUD>();
		// The starting texts use the same format that updateHealth and setBossHealth write.
		hud.healthLabel = label("Health", hud.transform, "Health 300 / 300");
		hud.bossHealthLabel = label("Boss Health", hud.transform, "Boss 5000 / 5000");
		hud.weaponLabel = label("Weapon Name", hud.transform, "");
		hud.ammoLabel = label("Ammo", hud.transform, "");
		hud.interactiveLabel = label("Interactive Text", hud.transform, "");
		hud.glitchLabel = label("Glitch Message", hud.transform, "");
		// Made with no texture, so the icon stays empty until setIcon supplies one.
		hud.icon = picture("Glitch Icon", hud.transform, null);
		hud.crosshair = picture("Crosshair", hud.transform, blank("crosshair"));
		UIViewport viewport = make("HUD Camera", null).AddComponent<UIViewport>();
		viewport.sourceCamera = player.mainCamera;
		// The HUD corners are children of the main camera, 5 ahead at x -2 to 2 and y -1 to 1, so
		// they move with the view.
		viewport.topLeft = make("HUD Top Left", view.transform, -2, 1, 5).transform;
		viewport.bottomRight = make("HUD Bottom Right", view.transform, 2, -1, 5).transform;

		UI_Pause pause = make("Pause", null).AddComponent<UI_Pause>();
		pause.mainScreen = make("Pause Panel", pause.transform);
		label("Paused", pause.mainScreen.transform, "Paused");
		label("Resume", pause.mainScreen.transform, "Resume");
		label("Settings Button", pause.mainScreen.transform, "Settings");
		label("Quit", pause.mainScreen.transform, "Quit");
		UI_Settings settings = make("Settings", null).AddComponent<UI_Settings>();
		settings.widget = make("Settings Panel", settings.transform);
		label("Quality", settings.widget.transform, "Quality: High / Default / Low");
		label("Volume", settings.widget.transform, "Volume");
		settings.sensitivity = label("Sensitivity", settings.widget.transform, "");
		// The pause screen gets the settings panel object, not the UI_Settings component.
		pause.settings = settings.widget;

		UI_Endgame end = make("Endgame", null).AddComponent<UI_Endgame>();
		end.endTexture = picture("Lose Screen", end.transform, blank("you lose"));
		end.winTexture = picture("Win Screen", end.transform, blank("you win"));
		end.timeLabel = label("Time", end.transform, "");
		end.endButton = label("End Button", end.transform, "Back to menu").gameObject;
	}

	//A meteor, sword or pin prefab: a trigger that passes the others
	static GameObject missile (string name, MeteorType type, float damage, float radius) {
		// Tagged Ignore Missile like the boss. The radius argument goes to Meteor.radius, and the
		// sphere collider keeps the size AddComponent gives it.
		GameObject go = make(name, null);
		go.tag = "Ignore Missile";
		Meteor meteor = go.AddComponent<Meteor>();
		meteor.meteorType = type;
		meteor.damage = damage;
		meteor.radius = radius;
		go.AddComponent<SphereCollider>().isTrigger = true;
		go.AddComponent<AudioSource>();
		meteor.flame = make("Flame", go.transform);
		meteor.explosion = make("Explosion", go.transform);
		// Explosion starts inactive while Flame stays active, so a fresh copy shows only the
		// flame.
		meteor.explosion.SetActive(false);
		Engine.prefab(go);
		return go;
	}

	/// <summary>
	/// T must derive from Glitch, which holds the two textures. The object name gets a Glitch
	/// suffix, for example 'Virus Glitch'.
	/// </summary>
	static GameObject glitch<T> (string name) where T : Glitch {
		GameObject go = make(name + " Glitch", null);
		T effect = go.AddComponent<T>();
		effect.positiveTexture = blank(name + " buff");
		effect.negativeTexture = blank(name + " debuff");
		Engine.prefab(go);
		return go;
	}
}
