/*
 * Xunit tests that drive the example start and read its console output. The constructor captures
 * Console, empties PlayerPrefs and marks billing unpaid, so each test begins from the same static
 * state; values a test saves before Build are what the new scene starts from. Run feeds command
 * lines and returns only the text they produced, which assertions match against the status line
 * and the stub logs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test builds the scene as the start does and types lines into it.
public class GameTests {
	StringWriter output = new();

	public GameTests() {
		// Console is global, so stub and start output both land in this writer.
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Billing.paid = false;
	}

	// Runs the lines and returns what the start wrote since the last call.
	string Run(params string[] lines) {
		foreach (var line in lines)
			Program.Run(line);
		var written = output.ToString();
		output.GetStringBuilder().Clear();
		return written;
	}

	[Fact]
	public void MenuMusicPlaysAtTheSavedVolumeOrSavesFull() {
		Program.Build();
		Assert.Contains("Music plays menu at 1", Run());
		Assert.Equal(1, PlayerPrefs.GetFloat("MusicVolume"));
		PlayerPrefs.SetFloat("MusicVolume", 0.25f);
		Program.Build();
		Assert.Contains("Music plays menu at 0.25", Run());
	}

	[Fact]
	public void LevelMusicFadesToTheLevelClipOrRestartsTheCurrent() {
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		Program.Build();
		// With 0.5 saved, one second into the switch the menu clip is expected at half that, and
		// swamp at the full 0.5 a second later.
		Assert.Contains("music menu 0.25 ", Run("level 3", "send Music SwitchMusic", "wait 1"));
		Assert.Contains("Music plays swamp at 0.5", Run("wait 1"));
		Assert.Contains("Music plays swamp at 0.5", Run("level 7", "send Music SwitchMusic", "wait 2"));
	}

	[Fact]
	public void FadeMusicGoesBackToTheMenuClip() {
		Program.Build();
		Run("level 5", "send Music SwitchMusic", "wait 2");
		Assert.Contains("Music plays menu at 1", Run("send Music FadeMusic", "wait 2"));
	}

	[Fact]
	public void LanguagePanelGrowsOneSecondAfterAFirstLaunchOnly() {
		Program.Build();
		// wait 0.98 runs 63 frames (0.984 s), still short of one second; wait 0.01 adds the 64th,
		// where the swoosh and a zero-scale panel are expected.
		Assert.Contains("panel hidden", Run("wait 0.98"));
		Assert.Contains("Intro plays weaponSwoosh at 1\npanel shown 0 ", Run("wait 0.01"));
		Assert.Contains("panel shown 1 ", Run("wait 0.5"));
		PlayerPrefs.SetString("Language", "English");
		Program.Build();
		Assert.Contains("panel hidden", Run("wait 2"));
	}

	[Fact]
	public void TallScreensScaleThePanelsToNineTenths() {
		Program.Build(720, 1440);
		Assert.Contains("panel shown 0.9 ", Run("wait 1.5"));
		PlayerPrefs.SetString("Language", "English");
		Program.Build(1440, 2880);
		// An empty line runs no frame, so the 0.9 scale must already be set when Build returns.
		Assert.Contains("panel hidden 0.9 ", Run(""));
	}

	[Fact]
	public void DeleteTickedClearsTheSavedData() {
		PlayerPrefs.SetString("Language", "English");
		PlayerPrefs.SetFloat("MusicVolume", 0.25f);
		Program.Build(delete: true);
		Assert.Contains("panel shown 0 | music menu 1 ", Run("wait 1"));
	}

	[Fact]
	public void CloseLanguageShrinksAndHidesThePanel() {
		Program.Build();
		Run("wait 1.5");
		Assert.Contains("Intro plays weaponSwoosh", Run("send Intro CloseLanguage"));
		Assert.Contains("panel shown 0.", Run("wait 0.25"));
		Assert.Contains("panel hidden", Run("wait 0.25"));
	}

	[Fact]
	public void LoadGameShowsTheLanguageStringThenLoadsSceneOne() {
		Program.Build();
		Assert.Contains("Scene 1 loads", Run("send Intro LoadGame"));
		Assert.Contains("loading Loading... |", Run(""));
	}

	[Fact]
	public void EachPressOfTSavesTheNextScreenshot() {
		// Removed first so the existence check can only pass if this run saved it.
		File.Delete("SS_1");
		Program.Build();
		Assert.Contains("Saved SS_0", Run("key T"));
		Run("wait 0.1", "key T");
		Assert.True(File.Exists("SS_1"));
	}

	[Fact]
	public void BuyingAPackCountsItUpOnlyWhenPaid() {
		PlayerPrefs.SetInt("Gems", 5);
		Program.Build();
		// (.|\n)* lets the match span the lines between the billing log and the status line.
		Assert.Matches("gems_50 unpaid(.|\n)*coins 0 gems 5 back on", Run("send gems_50 OnClick", "wait 1"));
		Billing.paid = true;
		Assert.Contains("back off", Run("send gems_50 OnClick", "wait 0.25"));
		Assert.Matches("Sound plays enemyBlock.*\n.*coins 0 gems 55 back on", Run("wait 0.25"));
	}

	[Fact]
	public void CountersShowTheTotalsSavedBeforeTheStart() {
		PlayerPrefs.SetInt("Coins", 7);
		PlayerPrefs.SetInt("Gems", 3);
		Program.Build();
		Assert.Contains("coins 7 gems 3", Run(""));
	}
}
