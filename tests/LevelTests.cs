/*
 * Plays whole levels through the Play harness and checks the in-game rules: paint and spawn, the
 * countdown, pausing, end buttons, parking deliveries, bonuses, damage, ads and cameras. Each test
 * drives the game with text commands through Do, then reads object state, PlayerPrefs and the
 * captured console Output. StartLevel reaches level 3 through the menu, garage and level list and
 * presses StartOk, so most tests begin with its 150-second countdown running.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play {
	[Fact]
	public void LevelStartsInTheChosenColourAtItsSpawnWithItsStopsTextTimeAndTarget() {
		// Level 4 is set up from the objects numbered 2 (Spawn2, level2Parkings, LevelText2) with
		// 250 seconds and a target of 1000, and the 0.3 red slide made in the garage carries into
		// the truck paint.
		Do("click Menu Play", "wait 0.1", "slide Red 0.3", "click Garage Select", "wait 0.1", "click LevelSelection OpenLevel 4", "wait 1.1");
		var ui = Get<InGameUI>("GameUI");
		Assert.Equal(0.3f, Scenes.truckPaint.color.r, 3);
		Assert.Equal(Get("Spawn2").transform.position, Get("Player").transform.position);
		Assert.Same(ui.level2Parkings, Get<ParkingScript>("Player").parkings);
		Assert.True(Get("LevelText2").activeSelf);
		Assert.Equal(250, ui.TotalGameTime);
		Assert.Equal(1000, ui.targetScore);
	}

	[Fact]
	public void StartOkStartsTheCountdownAndTimeUpOpensItsDialogAndAnAd() {
		ToLevels();
		Do("click LevelSelection OpenLevel 3", "wait 2");
		Assert.Equal(150, Get<InGameUI>("GameUI").TotalGameTime);
		Assert.False(Get("PauseButton").activeSelf);
		// The countdown starts only at StartOk: 150 seconds less the 24.58 waited leaves 125.42,
		// shown as 2:05, and a further 125.5 seconds runs it past zero.
		Do("click GameUI StartOk", "wait 24.58");
		Assert.True(Get("PauseButton").activeSelf);
		Assert.Equal("2:05", Get<Text>("TimeText").text);
		Do("wait 125.5");
		Assert.True(Get<Animator>("TimeUpDialog").GetBool("Exit"));
		Assert.Contains("ad: Chartboost interstitial shown", Output);
	}

	[Fact]
	public void PauseFreezesTheGameWithAnAdAndResumeGoesOn() {
		StartLevel(3);
		Do("click GameUI BtnPause", "wait 3");
		Assert.True(Get<Animator>("PauseDialog").GetBool("Exit"));
		Assert.Contains("ad: Chartboost interstitial shown", Output);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("2:29", Get<Text>("TimeText").text);
		// While paused the clock holds; after resume, two seconds of play take it from 2:29 to
		// 2:27.
		Do("click GameUI BtnResume", "wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("2:27", Get<Text>("TimeText").text);
		Assert.True(Get<RCC_CarControllerV3>("Player").engineSoundOn.enabled);
		Do("click GameUI BtnPause", "wait 1", "click GameUI BtnResume", "wait 2");
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("BtnRestart", "game")]
	[InlineData("BtnMenu", "menu")]
	[InlineData("BtnLevels", "levels")]
	[InlineData("BtnNext", "levels")]
	public void EndButtonsLoadTheirScenes(string button, string scene) {
		StartLevel(3);
		GameObject ui = Get("GameUI");
		// Each end button is pressed while paused, with timeScale at 0, so the final check proves
		// every scene load restores it to 1; a different GameUI object shows the scene really
		// reloaded.
		Do("click GameUI BtnPause", "wait 3", "click GameUI " + button);
		Assert.Equal(scene, Scene);
		Assert.NotSame(ui, Get("GameUI"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DeliveryParksAtEachStopAndSucceedsEightSecondsAfterTheLast() {
		StartLevel(3);
		Do("trigger Player Diamond", "move Player 100 1 50", "wait 0.4");
		Assert.True(Get<Animator>("Player").GetBool("Open"));
		Assert.False(Get("TruckData1").activeSelf);
		Do("wait 2");
		Assert.True(Get("TruckData1").activeSelf);
		Do("move TruckData1Bottle 300 0 0");
		Assert.True(Get<Animator>("ObjectivePanel").GetBool("Exit"));
		Do("click GameUI ParkingObjective");
		Assert.Null(Get("Stop1-1"));
		// Each stop needs the truck parked, its bottle moved away and ParkingObjective clicked,
		// after which that stop's marker is gone.
		Do("move Player 100 1 100", "wait 2.5");
		Assert.True(Get("TruckData2").activeSelf);
		Do("move TruckData2Bottle 300 0 0", "click GameUI ParkingObjective", "move Player 100 1 150", "wait 2.5");
		Assert.True(Get("FactoryData").activeSelf);
		Do("click GameUI ParkingObjective");
		Assert.False(Get<Rigidbody>("Player").isKinematic);
		// Success opens eight seconds after reaching the last stop: 2.5 plus 5 is 7.5 and the
		// dialog is still shut, one more second makes 8.5 and it is open.
		Do("wait 5");
		Assert.False(Get<Animator>("SuccessDialog").GetBool("Exit"));
		Do("wait 1");
		Assert.True(Get<Animator>("SuccessDialog").GetBool("Exit"));
		// From a fresh save, where unlockLevel reads 0, finishing level 3 raises it to 1 and pays
		// 200 into TotalEarning.
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(200, PlayerPrefs.GetInt("TotalEarning"));
	}

	[Fact]
	public void ParkBarDrainsFiveAFrameAndResetsOffThePad() {
		StartLevel(3);
		Do("move Player 100 1 50", "wait 0.04");
		// 100 down to 85 is three drains of five while on the pad; moving off to z 20 refills it
		// to 100 and hides it.
		Assert.Equal(85, Get<Slider>("ParkSlider").value);
		Do("move Player 100 1 20");
		Assert.Equal(100, Get<Slider>("ParkSlider").value);
		Assert.False(Get("ParkSlider").activeSelf);
	}

	[Fact]
	public void SuccessNeverLowersUnlockLevel() {
		PlayerPrefs.SetInt("unlockLevel", 5);
		StartLevel(3);
		// A higher saved unlockLevel of 5 stays 5 after completing level 3.
		Do("click Player LevelComplete");
		Assert.True(Get<Animator>("SuccessDialog").GetBool("Exit"));
		Assert.Equal(5, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void BonusAddsScorePlaysItsSoundAndIsGone() {
		StartLevel(3);
		Do("trigger Player Diamond");
		Assert.Equal(200, Get<InGameUI>("GameUI").Score);
		Assert.Contains("sound: diamond", Output);
		Assert.Null(Get("Diamond"));
	}

	[Fact]
	public void HitsCostHealthAndScoreButNotOnSafeGroundUntilTheTruckIsDamaged() {
		StartLevel(3);
		// Ground hits are free; each Wall hit takes 20 health and 200 score, so the first leaves
		// 80, three more leave 20, and the fifth reaches 0 and opens DamagedDialog.
		Do("hit Player Ground");
		Assert.Equal(100, Get<Slider>("Health").value);
		Do("hit Player Wall");
		Assert.Equal(80, Get<Slider>("Health").value);
		Assert.Equal(-200, Get<InGameUI>("GameUI").Score);
		Do("hit Player Wall", "hit Player Wall", "hit Player Wall");
		Assert.False(Get<Animator>("DamagedDialog").GetBool("Exit"));
		Do("hit Player Wall");
		Assert.True(Get<Animator>("DamagedDialog").GetBool("Exit"));
	}

	[Fact]
	public void TheFenceDamagesTheTruckAtOnce() {
		StartLevel(3);
		// The Fence skips the per-hit cost and empties health in one step.
		Do("trigger Player Fence");
		Assert.Equal(0, Get<Slider>("Health").value);
		Assert.True(Get<Animator>("DamagedDialog").GetBool("Exit"));
	}

	[Fact]
	public void OnlyTheFirstEndOfAStartedLevelRuns() {
		ToLevels();
		// Before StartOk the pause button does nothing; once the Fence has ended the level, later
		// pause and completion calls are ignored and no progress is saved.
		Do("click LevelSelection OpenLevel 3", "wait 1.1", "click GameUI BtnPause");
		Assert.False(Get<Animator>("PauseDialog").GetBool("Exit"));
		Do("click GameUI StartOk", "trigger Player Fence", "click GameUI BtnPause", "click Player LevelComplete");
		Assert.True(Get<Animator>("DamagedDialog").GetBool("Exit"));
		Assert.False(Get<Animator>("PauseDialog").GetBool("Exit"));
		Assert.False(Get<Animator>("SuccessDialog").GetBool("Exit"));
		Assert.Equal(0, PlayerPrefs.GetInt("unlockLevel"));
	}

	[Fact]
	public void AdsTakeTurnsAfterEachLevelEndAndShowAdsShowsEachKind() {
		StartLevel(3);
		// Level-end ads alternate: the first end shows a Chartboost interstitial, the end after a
		// restart a Unity video ad.
		Do("trigger Player Fence");
		Assert.EndsWith("ad: Chartboost interstitial shown\n", Output);
		Do("click GameUI BtnRestart", "wait 1.1", "click GameUI StartOk", "trigger Player Fence");
		Assert.EndsWith("ad: Unity video ad shown\n", Output);
		ShowAds.Instance.VisibleAdmobBanner();
		ShowAds.Instance.HideAdmobBanner();
		ShowAds.Instance.ShowAdmobInterstitial();
		ShowAds.Instance.ShowLeadboltAlert();
		ShowAds.Instance.ShowLeadboltInterstitial();
		Assert.EndsWith("ad: banner shown\nad: banner hidden\nad: AdMob interstitial shown\nad: Leadbolt ad shown, section \nad: Leadbolt ad shown, section \n", Output);
	}

	[Fact]
	public void CamerasTurnWithTheJoystickAndTheFingerAndFaceTheShopkeeper() {
		StartLevel(3);
		// One second of full Vertical input leaves the joystick camera at 20 degrees about z.
		Do("axis Vertical 100", "wait 1", "axis Vertical 0");
		Assert.Equal(20, Get("JoystickCamera").transform.eulerAngles.z);
		Do("touch began 100 100", "touch moved 300 0");
		Assert.Equal(new Vector3(0, 2, 1), Get("TouchCamera").transform.eulerAngles);
		Assert.Equal(3.81f, Get("ShopCamera").transform.eulerAngles.x, 2);
		Do("move Player 100 1 50", "wait 2.5");
		// The cargo camera moves in while the truck is parked at a stop and moves back once
		// ParkingObjective is clicked.
		Assert.True(Get<Animator>("CargoCamera").GetBool("MoveCam"));
		Do("move TruckData1Bottle 300 0 0", "click GameUI ParkingObjective");
		Assert.False(Get<Animator>("CargoCamera").GetBool("MoveCam"));
	}

	[Fact]
	public void ClickSoundPlaysItsSound() {
		StartLevel(3);
		string before = Output;
		Do("click ClickSound OnClickSound");
		Assert.Equal(before + "sound: click\n", Output);
	}

	[Fact]
	public void ReturnSavesAScreenshotWithoutOverwritingAnEarlierOne() {
		// Old screenshots are deleted first so numbering is known; with screenshot1 already
		// present, Return must write screenshot2 instead.
		foreach (string file in Directory.GetFiles(".", "screenshot*.png")) File.Delete(file);
		File.WriteAllText("screenshot1.png", "earlier");
		StartLevel(3);
		Do("key Return");
		Assert.Equal("earlier", File.ReadAllText("screenshot1.png"));
		Assert.True(File.Exists("screenshot2.png"));
	}
}
