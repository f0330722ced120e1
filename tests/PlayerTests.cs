/*
 * Plays the Main Game through input commands and checks the player: setup timing and pauses,
 * walking, jumping and looking, recoil, damage and regeneration, death, the pause menu, and
 * settings that are saved and reloaded at the next start.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {

	[Fact]
	public void setupUnpausesLocksTheCursorFreesTheBossAfterFiveSecondsAndTimesTheFight () {
		game(false);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("cursor locked: yes", screen());
		run("wait 4.8");
		// A hash of 0 means the boss animator has entered no state yet: at 4.9 s setup still holds
		// it back, and by 5.1 s the fight has begun.
		Assert.Equal(0, state(Boss.boss.gameObject));
		run("wait 0.2");
		Assert.NotEqual(0, state(Boss.boss.gameObject));
		run("wait 2");
		// The fight clock starts when setup ends, so about 2 s into the fight it reads about 2.
		Assert.InRange(Game_Manager.manager.getCurrentTime(), 1.9f, 2.1f);
	}

	[Fact]
	public void pausingDuringSetupHoldsTheBossBack () {
		game(false);
		// Only unpaused time counts: 0.1 + 2 + 2 = 4.1 s leaves the boss waiting, and 1.1 s more
		// makes 5.2 s.
		run("wait 2", "press P", "wait 10", "press P", "wait 2");
		Assert.Equal(0, state(Boss.boss.gameObject));
		run("wait 1.1");
		Assert.NotEqual(0, state(Boss.boss.gameObject));
	}

	[Fact]
	public void axesWalkSpaceJumpsAndTheMouseTurnsAndPitchesWithinBounds () {
		game();
		Transform body = Player.player.transform;
		run("axis Horizontal 1", "wait 1", "axis Horizontal 0", "wait 0.1");
		// One second of walking moves about 5 units along x, and the body stays at y 1 on the
		// ground.
		Assert.InRange(body.position.x, 4.7f, 5.1f);
		Assert.Equal(1f, body.position.y, 2);
		run("press Space", "wait 0.1");
		Assert.True(body.position.y > 1.3f);
		run("wait 2");
		Assert.Equal(1f, body.position.y, 2);

		run("axis Mouse X 1", "wait 0.1", "axis Mouse X 0");
		// 0.1 s of mouse X turns the body 90 degrees to face +x; the pitch then stops at 300 (-60)
		// going up and at 60 going down.
		Assert.Equal(1f, body.forward.x, 2);
		run("axis Mouse Y 1", "wait 1", "axis Mouse Y 0");
		Assert.Equal(300f, Player.player.mainCamera.transform.localEulerAngles.x, 0);
		run("axis Mouse Y -1", "wait 2", "axis Mouse Y 0");
		Assert.Equal(60f, Player.player.mainCamera.transform.localEulerAngles.x, 0);
	}

	[Fact]
	public void recoilLiftsTheViewThenSettles () {
		game();
		Transform view = Player.player.mainCamera.transform;
		run("press Mouse0");
		// Recoil tilts the view up, which shows as an angle just under 360.
		Assert.InRange(view.localEulerAngles.x, 300f, 359.5f);
		run("wait 2");
		Assert.True(view.localEulerAngles.x < 0.1f || view.localEulerAngles.x > 359.9f);
	}

	[Fact]
	public void damageRegenerationAndDeathToTheLoseScreen () {
		game();
		Player.player.takeDamage(10);
		Assert.Contains("Health: Health 290 / 300", screen());
		Player.player.setDamageMultiplier(2);
		Player.player.takeDamage(10);
		Assert.Equal(270f, Player.player.getHealth());
		run("wait 2");
		// Regeneration: health is 270 after the two hits and 276 after 2 s, about 3 a second, so
		// 20 s more refills it to 300.
		Assert.Equal(276f, Player.player.getHealth(), 1);
		run("wait 20");
		Assert.Contains("Health: Health 300 / 300", screen());

		Player.player.resetDamageMultiplier();
		// With the multiplier reset, 200 damage leaves 100 and the player lives; the second 200
		// kills, and the lose screen is fully shown 3.5 s later.
		Player.player.takeDamage(200);
		run("wait 1");
		Assert.True(Player.player.getHealth() > 0);
		Assert.DoesNotContain("End Button", screen());
		Player.player.takeDamage(200);
		run("wait 3.5");
		string end = screen();
		Assert.Contains("Lose Screen: [you lose] color 1.00 1.00 1.00 alpha 1.00", end);
		Assert.Contains("Win Screen: [you win] color 1.00 1.00 1.00 alpha 0.00", end);
		Assert.Contains("End Button: Back to menu", end);
		Assert.DoesNotContain("Health:", end);
		Assert.Contains("cursor locked: no", end);
	}

	[Fact]
	public void pauseFreezesTheGameAndItsButtonsResumeAndQuit () {
		game();
		run("press P");
		Assert.Equal(0f, Time.timeScale);
		string paused = screen();
		Assert.Contains("Paused: Paused", paused);
		Assert.Contains("cursor locked: no", paused);
		run("axis Horizontal 1", "wait 1");
		// With time frozen, the held axis moves the player nowhere.
		Assert.Equal(0f, Player.player.transform.position.x);
		run("press P");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("Paused", screen());

		run("click GameManager pauseGame");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Paused: Paused", screen());
		Assert.Equal("clicked\n", run("click Pause unPause").Replace("\r", ""));
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("cursor locked: yes", screen());
		run("press P", "click Pause quit", "wait 0.1");
		Assert.Contains("== Main Menu ==", screen());
	}

	[Fact]
	public void settingsPanelQualityVolumeAndMouseApplySaveAndLoadAtTheNextStart () {
		game();
		run("press P", "click Pause showSettings");
		Assert.Contains("Sensitivity: 15", screen());
		run("click Settings setHighQ");
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		run("click Settings setDefaultL");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		run("click Settings setDefaultQ", "click Settings setHighQ", "click Settings setVolume 0.5");
		Assert.Equal(0.5f, AudioListener.volume);
		// X goes 15 + 2 - 1 = 16 and Y goes 15 + 1 - 2 = 14; applySettings hands both to the
		// player and stores them for the next start.
		run("click Settings incrementMouseX", "click Settings incrementMouseX", "click Settings decrementMouseX", "click Settings incrementMouseY", "click Settings decrementMouseY", "click Settings decrementMouseY");
		Assert.Contains("Sensitivity: 16", screen());
		run("click Settings applySettings");
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.Equal(16f, Player.player.rotationData.sensitivityX);
		Assert.Equal(14f, Player.player.rotationData.sensitivityY);
		run("click Pause hideSettings");
		Assert.DoesNotContain("Sensitivity", screen());

		Scenes.start(0, 2);
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.Equal(new Vector2(16, 14), GameCore.core.getMouseSensitivity());
	}

	[Fact]
	public void gameCoreMutesUnmutesSetsGraphicsAndPauseState () {
		game();
		GameCore.core.setVolume(0.4f);
		GameCore.core.mute();
		Assert.Equal(0f, AudioListener.volume);
		GameCore.core.unmute();
		Assert.Equal(0.4f, AudioListener.volume);
		GameCore.core.setGraphicsBeautiful();
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		GameCore.core.setPauseState(true);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(GameCore.core.isGamePaused());
		GameCore.core.setMouseX(-3);
		// Negative sensitivity is clamped to 0.
		Assert.Equal(0f, GameCore.core.getMouseSensitivity().x);
	}
}
