// The menu.
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the host at the menu, with a saved stage only when one is given, and checks what the menu
/// draws and where each button leads. It covers the opening fade and camera shots, the help and
/// credits panels, a new game with its fading music, continuing a save, and quitting.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void MenuFadesInDrawsTheButtonsAndCyclesTheShots()
	{
		Start();
		string first = Shown();
		Assert.Contains("gui texture theTexture alpha 1", first);
		foreach (string button in new[] { "New Game", "Continue", "Quit" }) Assert.Contains("gui button: " + button, first);
		Run("wait 1");
		// One second in, the fade texture is at half alpha.
		Assert.Contains("gui texture theTexture alpha 0.5", Shown());
		Run("wait 10");
		// By 11 s the signature shows the voice credit and the fade texture is no longer drawn; by
		// 26 s the signature starts with the game credit.
		Assert.Equal("Voice by Lena Hart", Get<GUIText>("Signature").text);
		Assert.DoesNotContain("theTexture", Shown());
		Run("wait 15");
		Assert.StartsWith("A game by", Get<GUIText>("Signature").text);
		Run("wait 5");
		// The camera runs through six shots and then returns to the first.
		Assert.Equal(new[] { "MenuSide", "MenuWindow", "MenuLetter", "MenuFace", "MenuBooks", "MenuBehind", "MenuSide" }, Anims("MenuCamera"));
		NoErrors();
	}

	// The panels, as an inspector sets them.
	[Theory]
	[InlineData(true, "Controls:")]
	[InlineData(false, "Game written, programmed")]
	public void HelpAndCreditsShowTheirTextAndDoneBringsTheButtonsBack(bool help, string text)
	{
		Start();
		Menu menu = Get<Menu>("Menu");
		// The test hides the buttons and raises one panel flag directly.
		menu.showingMenu = false;
		if (help) menu.showHelp = true; else menu.showCredits = true;
		Run("wait 0.1");
		Assert.Contains(text, Box);
		Assert.DoesNotContain("button: New Game", PlayerLoop.gui);
		Run("click Done");
		Assert.Null(Box);
		Assert.Contains("button: New Game", PlayerLoop.gui);
		NoErrors();
	}

	[Fact]
	public void NewGameFadesZoomsOutFadesTheMusicSavesStageOneAndLoadsTheRoom()
	{
		Start();
		AudioSource music = Get<AudioSource>("MenuCamera");
		Run("wait 4", "click New Game");
		Assert.Contains("gui texture theTexture", Shown());
		Assert.True(Played("MenuCamera", "MenuZoomOut"));
		Assert.Equal("menu", Level);
		// The music fades frame by frame from half a second into the one zoom-out.
		float volume = music.volume;
		// The range allows for frame timing, since the fade is already under way when the click
		// returns.
		Assert.InRange(volume, 0.8f, 0.95f);
		Run("wait 0.2");
		Assert.InRange(music.volume, 0.6f, volume - 0.1f);
		Run("wait 1.5");
		Assert.Equal("scene 2", Level);
		// A new game saves stage 1.
		Assert.Equal(1, Save);
		NoErrors();
	}

	// With no save: see RuleTests.
	[Fact]
	public void ContinueLoadsTheLevelOfTheSavedStage()
	{
		Start(stage: 8);
		Run("wait 4", "click Continue");
		Assert.DoesNotContain("button: Continue", PlayerLoop.gui);
		Assert.True(Played("MenuCamera", "MenuZoomOut"));
		Run("wait 2");
		Assert.Equal("house (child)", Level);
		Assert.Equal(8, Save);
		NoErrors();
	}

	[Fact]
	public void QuitFadesThenQuits()
	{
		Start();
		Run("wait 4", "click Quit");
		Assert.Contains("gui texture theTexture", Shown());
		// Quit logs [quit] only after the fade, by 2 s later.
		Assert.DoesNotContain("[quit]", lines);
		Run("wait 2");
		Assert.Contains("[quit]", lines);
		Assert.True(PlayerLoop.quit);
		NoErrors();
	}
}
