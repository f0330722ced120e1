/*
 * Starts the main menu scene and checks saved settings on restart, the menu's panels and title
 * flicker, and each route into the game.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void startAppliesDefaultsThenSavedSettings () {
		Scenes.start(0, 1);
		Assert.Contains("== Main Menu ==", screen());
		Assert.Equal(1f, AudioListener.volume);
		// With no saved settings the defaults apply: full volume and quality level 3.
		Assert.Equal(3, QualitySettings.GetQualityLevel());

		PlayerPrefs.SetFloat("Volume", 0.25f);
		PlayerPrefs.SetInt("Quality", 1);
		PlayerPrefs.SetFloat("Mouse Sensitivity X", 7);
		PlayerPrefs.SetFloat("Mouse Sensitivity Y", 8);
		// Restarting the menu loads the settings just saved.
		Scenes.start(0, 1);
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.Equal(new Vector2(7, 8), GameCore.core.getMouseSensitivity());
	}

	[Fact]
	public void menuShowsAndHidesItsPartsFlickersAndLogs () {
		Scenes.start(0, 1);
		run("wait 0.1");
		Assert.Contains("box: Press Spacebar to load the next scene.", screen());
		run("click Menu showCredits");
		Assert.Contains("Credits: ", screen());
		run("click Menu hideCredits", "click Menu hideButtons");
		string hidden = screen();
		Assert.DoesNotContain("Credits: ", hidden);
		Assert.DoesNotContain("Play: Play", hidden);
		run("click Menu showButtons");
		Assert.Contains("Play: Play", screen());

		System.Collections.Generic.HashSet<string> titles = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 20; i++) {
			run("wait 0.1");
			titles.Add(find<UITexture>("Title").mainTexture.name);
		}
		// Two seconds of flicker show three distinct title textures.
		Assert.Equal(3, titles.Count);
		Assert.Equal("clicked\n", run("click TestButton checkClick").Replace("\r", ""));
	}

	[Theory]
	[InlineData("click Menu playGame")]
	[InlineData("click Menu hideMain")]
	[InlineData("press Space")]
	public void menuLoadsTheGame (string command) {
		Scenes.start(0, 1);
		run("wait 0.1", command, "wait 0.1");
		Assert.Contains("== Main Game ==", screen());
		// Each route into the game must leave exactly one GameCore.
		Assert.Equal(1, count<GameCore>());
	}
}
