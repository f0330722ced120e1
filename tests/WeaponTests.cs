/*
 * Fires, reloads and swaps the player's weapon through input commands and checks the ammo counts,
 * boss health and effects that follow, then checks the weapon presets and the weapon storage
 * without a scene.
 */
using UnityEngine;
using Xunit;

public class WeaponTests : GameTest {

	[Fact]
	public void aShotAtTheBossHurtsItColoursTheCrosshairAndFlashes () {
		game();
		run("press Mouse0");
		string shot = screen();
		Assert.Contains("Boss Health: Boss 4950 / 5000", shot);
		Assert.Contains("Weapon Name: Revolver", shot);
		// The revolver holds 6 rounds with 12 in reserve; one shot leaves 5 / 12 and takes 50 from
		// the boss.
		Assert.Contains("Ammo: 5 / 12", shot);
		Assert.Contains("Crosshair: [crosshair] color 1.00 0.00 0.00", shot);
		GameObject gun = GameObject.Find("Weapon");
		Assert.InRange(gun.GetComponent<Light>().intensity, 2f, 3f);
		Assert.True(gun.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Revolver shot", gun.GetComponent<AudioSource>().clip.name);
		Assert.True(GameObject.Find("Muzzle Flash").activeSelf);
		run("wait 0.5");
		Assert.Contains("Crosshair: [crosshair] color 1.00 1.00 1.00", screen());
		Assert.Null(GameObject.Find("Muzzle Flash"));
		Assert.True(gun.GetComponent<Light>().intensity < 0.3f);
	}

	[Fact]
	public void triggerRulesMultipliersAndJams () {
		game();
		// Holding the trigger for 1 s fires only one round, so the revolver doesn't repeat.
		run("hold Mouse0", "wait 1", "release Mouse0", "wait 0.1");
		Assert.Contains("Ammo: 5 / 12", screen());

		Player.player.getWeapon().setDamageMultiplier(1.5f);
		find<Hitbox>("Boss Hitbox").multiplier = 2;
		run("press Mouse0");
		// 50 × 1.5 × 2 = 150, which takes the boss from 4950 to 4800.
		Assert.Contains("Boss Health: Boss 4800 / 5000", screen());

		Player.player.getWeapon().setJamChance(1);
		run("wait 0.3", "press Mouse0");
		// The previous shot left 4 rounds; with a certain jam this press fires nothing, so 4
		// remain.
		Assert.Contains("Ammo: 4 / 12", screen());
		Player.player.getWeapon().resetJamChance();

		Player.player.getWeapon().apply(2);
		run("wait 0.1", "hold Mouse0", "wait 1", "release Mouse0", "wait 0.1");
		Assert.Contains("Weapon Name: Skorpion", screen());
		Assert.Contains("Ammo: 8 / 100", screen());
	}

	[Fact]
	public void reloadFillsFromTheReservePartlyWhenShortAndNotWhilePaused () {
		game();
		run("press Mouse0", "wait 0.3", "press Mouse0", "press R", "wait 2.4");
		// The two shots use 2 of the 6 rounds, and the reload takes 2 from the 12 in reserve.
		Assert.Contains("Ammo: 6 / 10", screen());

		for (int i = 0; i < 6; i++) {
			run("wait 0.2", "press Mouse0");
		}
		// The reload gets 1 s of play before the pause; the 5 paused seconds don't advance it, and
		// 1.5 s after resuming it finishes, moving 6 into the magazine.
		run("press R", "wait 1", "press P", "wait 5");
		Assert.Contains("Ammo: 0 / 10", screen());
		run("press P", "wait 1.5");
		Assert.Contains("Ammo: 6 / 4", screen());
		for (int i = 0; i < 6; i++) {
			run("wait 0.2", "press Mouse0");
		}
		run("press R", "wait 2.4");
		// Only 4 remain in reserve, so the last reload fills the magazine only partly.
		Assert.Contains("Ammo: 4 / 0", screen());
	}

	[Fact]
	public void kioskCountsDownThenGivesADifferentWeaponOnE () {
		game();
		//A second kiosk leaves the first one registered and working
		new GameObject("Second Kiosk").AddComponent<WeaponKiosk>();
		run("axis Horizontal 1", "wait 1.6", "axis Horizontal 0", "wait 0.1");
		// The kiosk counts down from game start, so it shows 28. after about 1.8 s, and E does
		// nothing until the countdown reaches zero.
		Assert.Contains("Interactive Text: Time to next weapon: 28.", screen());
		Assert.Equal("kiosk locked", find<MeshRenderer>("Weapon Kiosk").sharedMaterial.name);
		run("press E");
		Assert.Contains("Weapon Name: Revolver", screen());
		run("wait 28.5");
		Assert.Contains("Interactive Text: Press E for new weapon", screen());
		Assert.Equal("kiosk ready", find<MeshRenderer>("Weapon Kiosk").sharedMaterial.name);
		run("press E", "wait 0.1");
		string given = screen();
		Assert.DoesNotContain("Weapon Name: Revolver", given);
		// Taking a weapon restarts the countdown from 30.
		Assert.Contains("Interactive Text: Time to next weapon: 29.", given);
		run("axis Horizontal -1", "wait 1", "axis Horizontal 0");
		Assert.DoesNotContain("Interactive Text", screen());
	}

	[Fact]
	public void presetsAndStorage () {
		WeaponDefault copy = new WeaponDefault(WeaponValues.getRandomStats());
		Assert.Contains(WeaponValues.statDefaults, s => s.name == copy.name && s.damage == copy.damage);
		copy.damage = 1;
		copy.reset(WeaponValues.statDefaults[5]);
		Assert.Equal("AK47", copy.name);
		Assert.Equal(60f, copy.damage);
		ShootingDefault shoot = new ShootingDefault(0, 0, 0, 20);
		Assert.Equal(8f, shoot.brightness);
		shoot.reset(WeaponValues.getRandomShoot());
		Assert.Contains(WeaponValues.shootingDefaults, s => s.recoil == shoot.recoil && s.brightness == shoot.brightness);

		game();
		Assert.Equal("UMP", ObjectLoader.storage.getWeapon(3).weaponName);
		for (int i = 0; i < 50; i++) {
			// A random pick that excludes id 1 never yields it over 50 draws.
			Assert.NotEqual(1, ObjectLoader.storage.getRandomWeapon(1).id);
		}
	}
}
