/*
 * Drives the menu, garage and level-selection scenes through the Play harness and checks settings,
 * exit, store link, paint sliders, level unlocking, frame paging and level loading. Most tests
 * start from a non-first launch; the intro test relaunches as a first launch so the settings
 * dialog can open.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void IntroTweensAndTheSettingsDialogOpensOnFirstLaunchOnly() {
		// The dialog is still shut at 0.9 seconds and open at full scale by 2.5, and coming back
		// from the garage does not reopen it.
		Launch(true);
		Do("wait 0.9");
		Assert.False(Get("SettingsDialog").activeSelf);
		Do("wait 1.6");
		Assert.Equal(130, Get("Title").transform.position.y, 2);
		Assert.Equal(-80, Get("Play").transform.position.x, 2);
		Assert.True(Get("SettingsDialog").activeSelf);
		Assert.Equal(1, Get("SettingsDialog").transform.localScale.x, 2);
		Do("click Menu Play", "wait 0.1", "click Garage Back", "wait 2.5");
		Assert.False(Get("SettingsDialog").activeSelf);
	}

	[Fact]
	public void SteeringAndButtonsSetTheControlsAndCloseTheDialog() {
		Do("click Menu SettingBtn", "wait 1", "click Menu Steering");
		Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
		Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
		Do("wait 1.1");
		Assert.False(Get("SettingsDialog").activeSelf);
		Do("click Menu SettingBtn", "wait 1", "click Menu Buttons");
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void EscapeOpensTheExitDialogOnceNoClosesItYesQuits() {
		// A second Escape while the dialog is open leaves it open rather than closing it.
		Do("key Escape", "wait 1", "key Escape", "wait 1");
		Assert.True(Get("ExitDialog").activeSelf);
		Assert.Equal(1, Get("ExitDialog").transform.localScale.x, 2);
		Do("click Menu NoBtn", "wait 1.1");
		Assert.False(Get("ExitDialog").activeSelf);
		Do("click Menu YesBtn");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void RateUsOpensTheStorePage() {
		Do("click Menu RateUs");
		Assert.Contains("URL opened: https://play.google.com/store/apps/details?id=", Output);
	}

	[Fact]
	public void PlayGoesToTheGarage() {
		Do("click Menu Play", "wait 0.02");
		Assert.Equal("garage", Scene);
	}

	[Fact]
	public void GarageSlidersColourTheTruckSelectGoesToLevelsBackToTheMenu() {
		Do("click Menu Play", "wait 0.1", "slide Red 0.2", "slide Green 0.5", "slide Blue 0.8");
		// Each slider sets one paint channel, and the green value is also kept on GameManager.
		Assert.Equal(new Color(0.2f, 0.5f, 0.8f).ToString(), Scenes.truckPaint.color.ToString());
		Assert.Equal(0.5f, GameManager.Instance.green);
		Do("click Garage Select", "wait 0.1");
		Assert.Equal("levels", Scene);
		Do("click LevelSelection Back", "wait 0.1", "click Garage Back", "wait 0.1");
		Assert.Equal("menu", Scene);
	}

	[Fact]
	public void SavedProgressUnlocksLevelsUpToAndIncludingIt() {
		PlayerPrefs.SetInt("unlockLevel", 1);
		ToLevels();
		// unlockLevel 1 makes Level1 and Level2 interactable and removes Lock2, so the saved value
		// counts levels beyond the first.
		Assert.Equal(new[] { true, true, false, false, false, false, false, false }, Buttons());
		Assert.Null(Get<Image>("Lock2"));
		Assert.NotNull(Get<Image>("Lock3"));
		Do("click LevelSelection Next");
		Assert.True(Get("Frame2").activeSelf);
		Assert.False(Get("Frame1").activeSelf);
	}

	[Fact]
	public void UnlockLevelAboveTotalLevelsOpensThemAll() {
		PlayerPrefs.SetInt("unlockLevel", 12);
		ToLevels();
		Assert.All(Buttons(), Assert.True);
	}

	[Fact]
	public void NextAndPreviousWrapTheFrames() {
		ToLevels();
		// Previous from the first frame wraps to Frame3, and Next from there wraps back to Frame1.
		Do("click LevelSelection Previous");
		Assert.True(Get("Frame3").activeSelf);
		Do("click LevelSelection Next");
		Assert.True(Get("Frame1").activeSelf);
		Assert.False(Get("Frame3").activeSelf);
	}

	[Fact]
	public void OpeningALevelSavesItShowsTheAdAndLoadsTheGameAfterASecond() {
		ToLevels();
		// The game scene loads between 0.5 and 1.1 seconds after the click, with Level saved and
		// the Loading screen shown meanwhile.
		Do("click LevelSelection OpenLevel 5", "wait 0.5");
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.Contains("ad: AdMob interstitial shown", Output);
		Assert.True(Get("Loading").activeSelf);
		Assert.Equal("levels", Scene);
		Do("wait 0.6");
		Assert.Equal("game", Scene);
	}

	/// <summary>
	/// Reads the interactable flag of buttons Level1 to Level8, in that order.
	/// </summary>
	static bool[] Buttons() => Enumerable.Range(1, 8).Select(n => Get<Button>("Level" + n).interactable).ToArray();
}
