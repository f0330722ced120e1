/*
 * Drives the boss fight through GameTest's command runner: each test builds a Main Game with
 * game(), advances simulated time with wait commands, and checks the missiles, chasers, pillars,
 * health and screen text that follow. The attack helper waits out the setup that holds the attack
 * lock, starts one attack by hand, checks that the attack now holds the lock, and returns the
 * Meteors alive after the wait. Because game() rebuilds the world, each attack call counts only
 * the missiles of its own attack.
 */
using System;
using UnityEngine;
using Xunit;

public class BossTests : GameTest {

	static T part<T> () where T : Component {
		return Boss.boss.GetComponent<T>();
	}

	//A fresh calm game, the attack started once setup frees the lock; the missiles after the wait
	static Meteor[] attack (Action start, float wait) {
		game();
		run("wait 5");
		start();
		// A started attack takes the lock itself, so a second request made at once must fail.
		Assert.False(Boss.boss.acquireAttackLock());
		run("wait " + wait);
		return UnityEngine.Object.FindObjectsOfType<Meteor>();
	}

	static int named (string name) {
		return Array.FindAll(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == name).Length;
	}

	[Fact]
	public void attacksLaunchTheirMissilesChasersAndPillarsOneAtATime () {
		Meteor[] self = attack(() => part<BossMeteors>().setupSelfMeteors(5), 1.2f);
		Assert.Equal(5, self.Length);
		Assert.All(self, m => Assert.Equal(MeteorType.None, m.meteorType));
		// Lock timing after the five self missiles: 1.2 + 4.5 = 5.7 s after the start it is still
		// held, and by 6.7 s it has been freed.
		run("wait 4.5");
		Assert.False(Boss.boss.acquireAttackLock());
		run("wait 1");
		Assert.True(Boss.boss.acquireAttackLock());

		Meteor[] pins = attack(() => part<BossSwords>().setupRandomSwords(MeteorType.Pin), 1.2f);
		Assert.Equal(15, pins.Length);
		Assert.All(pins, m => Assert.Equal(MeteorType.Pin, m.meteorType));
		Assert.Equal(15, attack(() => part<BossSwords>().setupRandomSwords(MeteorType.Sword), 1.2f).Length);

		Assert.Single(attack(() => part<BossSwords>().setupDiversion(3), 1.2f));
		Assert.Equal(4, count<Chaser>());
		run("wait 3");
		Assert.Equal(3, count<Meteor>());

		attack(() => part<BossApocalypse>().setupPillars(4), 2.1f);
		Assert.Equal(3, named("Pillar(Clone)"));
		run("wait 5");
		Assert.Equal(0, named("Pillar(Clone)"));

		Assert.Equal(6, attack(() => part<BossApocalypse>().setupApocalypse(50), 2.05f).Length);
		Meteor[] sky = attack(() => part<BossMeteors>().setupOverheadMeteors(), 5.05f);
		Assert.Equal(Boss.boss.bossData.meteorAmount, sky.Length);
	}

	[Fact]
	public void missilesFlyLandHurtThePlayerInTheirRadiusAndGo () {
		game();
		// The player's start puts this drop at (3, 0, 3) inside the blast and costs 14 to 15 of
		// 300 health, while the sword's drop at (20, 0, 20) leaves health untouched.
		GameObject meteor = (GameObject)UnityEngine.Object.Instantiate(part<BossMeteors>().meteorPrefab);
		meteor.transform.position = new Vector3(3, 20, 3);
		meteor.GetComponent<Meteor>().setDestination(new Vector3(3, 0, 3));
		run("wait 0.5");
		Assert.InRange(Player.player.getHealth(), 285f, 286f);
		Vector3 landed = meteor.transform.position;
		Assert.InRange(landed.y, -0.5f, 0.5f);
		Assert.True(meteor.GetComponent<AudioSource>().isPlaying);
		// A landed missile stays put for at least 9.5 s and is destroyed before 11 s after launch;
		// a destroyed object compares equal to null.
		run("wait 9");
		Assert.Equal(landed, meteor.transform.position);
		run("wait 1.5");
		Assert.True(meteor == null);

		GameObject sword = (GameObject)UnityEngine.Object.Instantiate(part<BossSwords>().swordPrefab);
		sword.transform.position = new Vector3(20, 20, 20);
		sword.GetComponent<Meteor>().setDestination(new Vector3(20, 0, 20));
		run("wait 0.5");
		Assert.Equal(300f, Player.player.getHealth());
		Assert.False(sword.GetComponent<Meteor>().flame.activeSelf);
		Assert.True(sword.GetComponent<Meteor>().explosion.activeSelf);
		run("wait 3");
		Assert.True(sword == null);

		GameObject pin = (GameObject)UnityEngine.Object.Instantiate(part<BossSwords>().pinPrefab);
		pin.transform.position = new Vector3(0, 20, 0);
		pin.GetComponent<Meteor>().setDestination(Player.player.transform.position);
		// The horizontal axis stays held through all the waits: the pin keeps the player at x 0
		// for the first 4.5 s, and within the next 1.5 s it lets go and the player walks past x 1.
		run("wait 0.5", "axis Horizontal 1", "wait 4");
		Assert.Equal(0f, Player.player.transform.position.x, 2);
		run("wait 1.5");
		Assert.True(Player.player.transform.position.x > 1);
	}

	//Whether pins or pillars come within the time, and whether anything was launched
	static bool pinsOrPillars (float seconds, out bool launched) {
		launched = false;
		// Steps are 0.1 s, so 30 s makes 300 checks; launched latches true once any Meteor exists
		// at a check, even if later ones are gone.
		for (int i = 0; i < seconds * 10; i++) {
			run("wait 0.1");
			launched |= count<Meteor>() > 0;
			if (named("Pillar(Clone)") > 0 || Array.Exists(UnityEngine.Object.FindObjectsOfType<Meteor>(), m => m.meteorType == MeteorType.Pin)) {
				return true;
			}
		}
		return false;
	}

	[Fact]
	public void phasesPickTheirOwnAttacksAndPhaseTwoCoolsDownFasterFromFourThousand () {
		// game(false) leaves the boss enabled, so it attacks on its own; 30 s of phase one
		// launches missiles but no pins or pillars.
		game(false);
		bool launched;
		Assert.False(pinsOrPillars(30, out launched));
		Assert.True(launched);

		// The boss has 5000 health: 999 damage leaves 4001 and the cooldown stays 5, and one more
		// point reaches 4000, which sets both cooldowns to 2.5.
		Boss.boss.takeDamage(999);
		Assert.Equal(5f, part<BossMeteors>().cooldown);
		Boss.boss.takeDamage(1);
		Assert.Equal(2.5f, part<BossMeteors>().cooldown);
		Assert.Equal(2.5f, part<BossSwords>().cooldown);
		Assert.True(pinsOrPillars(60, out launched));
	}

	[Fact]
	public void timedAttackLockIsFreedAfterItsTimeNotCountingPauses () {
		game();
		// Setup still holds the lock 0.1 s into the game, so it is released first for the timed
		// request.
		Boss.boss.releaseAttackLock();
		Assert.True(Boss.boss.acquireAttackLock(2));
		Assert.False(Boss.boss.acquireAttackLock());
		// Only play time counts: 1 + 0.8 = 1.8 s of the 2 s lock leaves it held, and 0.5 s more
		// (2.3 s) frees it, even though 3 paused seconds also passed.
		run("wait 1", "press P", "wait 3", "press P", "wait 0.8");
		Assert.False(Boss.boss.acquireAttackLock());
		run("wait 0.5");
		Assert.True(Boss.boss.acquireAttackLock());
	}

	[Fact]
	public void spawnPointsAreCentredOnTheirMarksAndDestinationsStayInThePark () {
		game();
		BossData data = Boss.boss.bossData;
		// 200 draws give each random range many chances to leave its bounds; portal spawns are
		// checked against the left portal on even indices and the right one on odd.
		for (int i = 0; i < 200; i++) {
			Vector3 sky = Boss.boss.getRandomSpawnPoint() - data.overheadSpawn;
			Vector3 portal = Boss.boss.getPortalSpawn(i) - (i % 2 == 0 ? data.leftPortal : data.rightPortal);
			Vector3 ground = Boss.boss.getRandomDestination();
			Vector3 near = Boss.boss.getApproxPlayerPosition() - Player.player.transform.position;
			Assert.True(Math.Abs(sky.x) <= 5 && Math.Abs(sky.z) <= 5 && sky.y == 0, "sky");
			Assert.True(Math.Abs(portal.x) <= 2.5f && Math.Abs(portal.y) <= 2.5f && portal.z == 0, "portal");
			Assert.True(ground.x >= -30 && ground.x <= 30 && ground.z >= -20 && ground.z <= 30 && ground.y == 0, "ground");
			Assert.True(Math.Abs(near.x) <= 10 && Math.Abs(near.z) <= 10 && near.y == 0, "near");
		}
	}

	[Fact]
	public void bossHitsLowerItsHealthUntilItDiesToTheWinScreenAndBackToTheMenu () {
		game();
		Hitbox hitbox = find<Hitbox>("Boss Hitbox");
		// Hits go through the Boss Hitbox and reach the boss's health: 5000 - 1000 = 4000, and the
		// later 4000 brings it to zero.
		hitbox.recieveDamage(1000);
		Assert.Contains("Boss Health: Boss 4000 / 5000", screen());
		run("wait 30");
		hitbox.recieveDamage(4000);
		Assert.Equal(Animator.StringToHash("Base.Die"), state(Boss.boss.gameObject));
		Assert.True(Player.player.getHealthLock());
		run("wait 2");
		hitbox.recieveDamage(10);
		run("wait 0.5");
		Assert.Contains("Win Screen: [you win] color 1.00 1.00 1.00 alpha 0.00", screen());
		run("wait 4.1");
		string end = screen();
		Assert.Contains("Win Screen: [you win] color 1.00 1.00 1.00 alpha 1.00", end);
		Assert.Contains("Time: The titan knight fell in / 00 : 28", end);
		Assert.Contains("End Button: Back to menu", end);
		Assert.DoesNotContain("Boss Health", end);
		Assert.Contains("cursor locked: no", end);
		run("click Endgame endGame", "wait 0.1");
		Assert.Contains("== Main Menu ==", screen());
	}

	[Fact]
	public void chasersRunAtThePlayerStrikeInRangeAndDieFromShots () {
		game();
		// A single spawn point fixes the chaser's start, so its path along z can be checked at 1 s
		// and at 9.5 s.
		SpawnManager.manager.chaserSpawnPoints = new Transform[] { GameObject.Find("Spawn Front").transform };
		SpawnManager.manager.spawnChaser();
		Chaser chaser = UnityEngine.Object.FindObjectsOfType<Chaser>()[0];
		run("wait 1");
		Assert.InRange(chaser.transform.position.z, 28f, 29f);
		run("wait 8.5");
		Assert.InRange(chaser.transform.position.z, 1f, 2.6f);
		run("wait 2");
		Assert.InRange(Player.player.getHealth(), 260f, 290f);

		// apply(5) swaps the player's gun for weapon 5, and 2 s of held fire is enough to kill the
		// chaser.
		Player.player.getWeapon().apply(5);
		run("wait 0.1", "hold Mouse0", "wait 2", "release Mouse0");
		Assert.Equal(Animator.StringToHash("Base.Die"), state(chaser.gameObject));
		Assert.True(chaser.GetComponent<AudioSource>().isPlaying);
		float health = Player.player.getHealth();
		run("wait 2");
		Assert.True(Player.player.getHealth() > health);
		run("wait 8");
		Assert.True(chaser == null);
	}

	[Fact]
	public void atMostEightChasersAtOnce () {
		game();
		for (int i = 0; i < 10; i++) {
			SpawnManager.manager.spawnChaser();
		}
		Assert.Equal(8, count<Chaser>());
		run("wait 0.1");
		UnityEngine.Object.FindObjectsOfType<Chaser>()[0].GetComponentsInChildren<Hitbox>()[0].recieveDamage(500);
		SpawnManager.manager.spawnChaser();
		SpawnManager.manager.spawnChaser();
		// The dying chaser still exists, so nine objects means one of the two new spawns was
		// accepted and one refused: the cap counts living chasers.
		Assert.Equal(9, count<Chaser>());
	}
}
