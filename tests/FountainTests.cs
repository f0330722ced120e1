/*
 * Walks the player to the fountain, presses E and checks the glitch that starts: its screen text,
 * light and particles, its timing, and its buff or debuff on the player, weapon, kiosk and train
 * camera.
 */
using UnityEngine;
using Xunit;

public class FountainTests : GameTest {

	static void toFountain () {
		// Walking left for 1.6 s brings the player into the fountain's range.
		run("axis Horizontal -1", "wait 1.6", "axis Horizontal 0", "wait 0.1");
	}

	static void only (string glitch) {
		// Keeps only the glitch object named "<glitch> Glitch", so the fountain can start nothing
		// else.
		Fountain.fountain.glitchObjects = System.Array.FindAll(Fountain.fountain.glitchObjects, g => g.name == glitch + " Glitch");
	}

	[Fact]
	public void eAtTheFountainStartsAGlitchThatEndsAfterItsDuration () {
		game();
		toFountain();
		Assert.Contains("Interactive Text: Press E to activate power", screen());
		run("press E");
		string on = screen();
		Assert.Matches("Glitch Message: .+", on);
		Assert.Matches("Glitch Icon: \\[\\w+ (buff|debuff)\\]", on);
		Assert.Equal(1, count<Glitch>());
		Light light = Fountain.fountain.fountainLight;
		Assert.InRange(light.intensity, 7.9f, 8f);
		// A full green channel marks a buff, and the matching particle system must be playing.
		Assert.True(light.color.g == 1 ? Fountain.fountain.buffParticles.isPlaying : Fountain.fountain.debuffParticles.isPlaying);
		run("wait 20.1");
		string off = screen();
		Assert.DoesNotContain("Glitch Message", off);
		Assert.Contains("Glitch Icon: [none]", off);
		Assert.Equal(0, count<Glitch>());
		Assert.Equal(0f, light.intensity);
		Assert.False(Fountain.fountain.buffParticles.isPlaying || Fountain.fountain.debuffParticles.isPlaying);
	}

	[Fact]
	public void aNewGlitchReplacesOneStillRunningOnlyOnceTheFountainIsReady () {
		game();
		only("Dumpster");
		toFountain();
		// Timeline: the first glitch starts at 0 s and the press at 10 s starts nothing; the press
		// at 15 s replaces it, so one is still running at 30.1 s, after the first would have ended
		// at 20 s, and none is left by 35.2 s.
		run("press E", "wait 10", "press E");
		Assert.Equal(1, count<Glitch>());
		run("wait 5", "press E");
		Assert.Equal(1, count<Glitch>());
		run("wait 15", "wait 0.1");
		Assert.Equal(1, count<Glitch>());
		run("wait 5.1");
		Assert.Equal(0, count<Glitch>());
	}

	//A fresh game whose fountain offers only this glitch, started after the wait; returns the screen
	static string glitch (string name, int wait = 0, int seed = 1) {
		game(true, seed);
		only(name);
		run("wait " + wait);
		toFountain();
		run("press E");
		return screen();
	}

	[Fact]
	public void glitchesBuffOrDebuffThePlayerWeaponAndKioskUntilTheyEnd () {
		// When debuffed, 20 damage costs 25, and a buff blocks it all; after 15.1 s health has
		// regenerated to full and the glitch is over, so 20 costs 20.
		bool buff = glitch("Invinc").Contains("Invincibility");
		Player.player.takeDamage(20);
		Assert.Equal(buff ? 300f : 275f, Player.player.getHealth());
		run("wait 15.1");
		Player.player.takeDamage(20);
		Assert.Equal(280f, Player.player.getHealth(), 0);

		buff = glitch("Virus").Contains("Enemies are weaker");
		Player.player.takeDamage(20);
		run("wait 1");
		Assert.Equal(buff ? 293f : 280f, Player.player.getHealth(), 0);

		buff = glitch("GunDmg").Contains("AP Rounds");
		Player.player.transform.position = new Vector3(0, 1, 0);
		run("press Mouse0");
		Assert.Contains(buff ? "Boss 4925 " : "Boss 496", screen());

		// The 30 s wait readies the kiosk at x 10; a normal refill countdown would show 29. here,
		// so 14. and 35. mark a shorter and a longer one.
		buff = glitch("Dumpster", 30).Contains("Dumpster Diver");
		Player.player.transform.position = new Vector3(10, 1, 0);
		run("wait 0.1", "press E", "wait 0.1");
		Assert.Contains(buff ? "Time to next weapon: 14." : "Time to next weapon: 35.", screen());
	}

	[Fact]
	public void trainResetsAndColonelJackShowsItsCameraForTwoSecondsOfPlay () {
		game();
		Train.train.transform.position = new Vector3(1, 2, 3);
		Train.train.resetPosition();
		Assert.Equal(Train.train.startPoint.position, Train.train.transform.position);

		bool jack = false, cannon = false;
		for (int seed = 1; !(jack && cannon); seed++) {
			bool colonel = glitch("Jack", 0, seed).Contains("Colonel Jack");
			Assert.Equal(colonel, Train.train.trainCamera.activeSelf);
			jack |= colonel;
			cannon |= !colonel;
			if (colonel) {
				run("wait 1", "press P", "wait 5", "press P", "wait 0.9");
				Assert.True(Train.train.trainCamera.activeSelf);
				run("wait 0.6");
				Assert.False(Train.train.trainCamera.activeSelf);
			}
		}
	}
}
