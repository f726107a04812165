/*
 * The tests drive the game with the host's command strings, then check level names, visible
 * objects, label texts, prefs and printed lines. Tests that load no level begin in StartScene, as
 * the first printed line in LoadingOverlayIsDrawnForOneFrameBeforeTheRaceLoads shows. Other tests
 * start from the main menu or load a race with Engine.Load. Each "frames" step is 0.02 s of game
 * time while timeScale is 1, so 50 frames make one second and a tap needs a following frame to
 * arrive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each job of the game, through the host's own levels and commands.
public class Jobs : Play
{
	static readonly string[] panels = { "mainMenuPanel", "selectLevelPanel", "selectCarPanel", "craditsPanel", "SettingsPanel" };

	/// <summary>
	/// Exactly one of the five menu panels must be shown; with none or with two, the assertion
	/// fails.
	/// </summary>
	static string OpenPanel() { return Assert.Single(panels, Shown); }

	[Fact]
	public void StartButtonOpensTheMainMenu()
	{
		// The tap arrives in the first frame, and the level switches at that frame's end or the
		// next.
		Do("click StartButton", "frames 2");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		Assert.Equal("mainMenuPanel", OpenPanel());
	}

	[Fact]
	public void LoadingOverlayIsDrawnForOneFrameBeforeTheRaceLoads()
	{
		Do("click PlayButton", "frames 3");
		// Three frames cover the tap, one whole frame with isLoadingLevel true in which the
		// overlay is drawn, and the frame after the load. The rectangle is centred on the 1280×720
		// stub screen: (1280 - 200) / 2 = 540 and (720 - 70) / 2 = 325.
		Assert.Equal(new[] { "level loaded: StartScene", "GUI.DrawTexture loadingTexture (540, 325, 200, 70)", "level loaded: ExampleProject_beta_2" },
			output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void CarChooserShowsOnePictureAndTheChosenCarIsDriven()
	{
		Do("frames 1", "click NextCarButton", "frames 1");
		// Exactly one picture is shown after one step forward.
		Assert.Equal(new[] { false, true, false }, new[] { Shown("carPicture0"), Shown("carPicture1"), Shown("carPicture2") });
		Do("click PrevCarButton", "frames 1");
		Assert.True(Shown("carPicture0"));
		Do("click NextCarButton", "frames 1", "click PlayButton", "frames 3");
		// GreenCar is the second car, picked by going back once and forward once.
		Assert.Same(Obj("GreenCar"), PlayController.tempCar);
	}

	[Fact]
	public void MainMenuButtonsShowTheirPanelsWithAnAdRequest()
	{
		ToMainMenu();
		Do("click playGameBtn", "frames 1");
		Assert.Equal("selectLevelPanel", OpenPanel());
		Do("click selectLevelBtn", "frames 1");
		Assert.Equal("selectCarPanel", OpenPanel());
		Do("click BTSLFSCScBtn", "frames 1");
		Assert.Equal("selectLevelPanel", OpenPanel());
		Do("click BTMMFSLScBtn", "frames 1", "click creditsBtn", "frames 1");
		Assert.Equal("craditsPanel", OpenPanel());
		Do("click BTMMFCrScBtn", "frames 1", "click settingsBtn", "frames 1");
		Assert.Equal("SettingsPanel", OpenPanel());
		Do("click BTMMFSeScBtn", "frames 1");
		Assert.Equal("mainMenuPanel", OpenPanel());
		// "ad requested: " is 14 characters long, so Substring(14) leaves the ad kind. The seven
		// clicks give seven requests.
		Assert.Equal(new[] { "1", "0", "0", "1", "0", "1", "0" }, Printed("ad requested: ").Select(l => l.Substring(14)));
	}

	[Fact]
	public void FirstLaunchDefaultsAreNeverWrittenOver()
	{
		ToMainMenu();
		// Engine.Load keeps prefs and only Reset clears them, so the values written on the first
		// main-menu load are still there.
		Assert.Equal(new[] { 1, 0, 0, 1, 0, 0, 3000, 4000, 0 },
			new[] { "Level0", "Level1", "Level2", "Car0", "Car1", "Car2", "LevelCost1", "CarCost1", "SoundMute" }.Select(Pref));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("MusicVolume"));
		PlayerPrefs.SetInt("Level1", 1);
		PlayerPrefs.SetInt("Car2", 1);
		Do("click BTMMFSeScBtn");
		// Reloads the main menu on top of the changed prefs. After the load's frame, the next
		// frame runs its Start calls, which must leave Level1 and Car2 at 1.
		Application.LoadLevel("MainMenuScene");
		Do("frames 2");
		Assert.Equal(1, Pref("Level1"));
		Assert.Equal(1, Pref("Car2"));
	}

	[Fact]
	public void BrowsingShowsLockStateAndStopsAtTheEnds()
	{
		ToMainMenu();
		Do("click playGameBtn", "frames 1");
		Assert.False(Shown("levelPreviousBtn"));
		Do("click levelNextBtn", "frames 1");
		Assert.True(Shown("Scene2Sprite") && Shown("UnlockLevelBtn") && Shown("levelPreviousBtn"));
		Assert.False(Shown("selectLevelBtn"));
		Do("click levelNextBtn", "frames 1");
		Assert.True(Shown("Scene3Sprite"));
		Assert.False(Shown("levelNextBtn"));
		Do("click levelPreviousBtn", "frames 1", "click levelPreviousBtn", "frames 1");
		Assert.True(Shown("Scene1Sprite") && Shown("selectLevelBtn"));
		Assert.False(Shown("UnlockLevelBtn") || Shown("levelPreviousBtn"));
		Do("click selectLevelBtn", "frames 1", "click carNextBtn", "frames 1", "click carNextBtn", "frames 1");
		Assert.True(Shown("Car3Sprite") && Shown("UnlockCarBtn"));
		Assert.False(Shown("carNextBtn") || Shown("SelectCarBtn"));
	}

	[Fact]
	public void UnlockingALevelOrACarTakesItsCostInPoints()
	{
		ToMainMenu();
		// One point short of the level's 3000 cost, so the dialog shows the not-enough message
		// with only an OK button.
		PlayerPrefs.SetInt("PlayerPoints", 2999);
		Do("click playGameBtn", "frames 1", "click levelNextBtn", "frames 1", "click UnlockLevelBtn", "frames 1");
		// The label text holds two spaces between the cost and the word.
		Assert.Equal("3000  POINTS", Label("pointsReqToUnlockLevel"));
		Assert.True(Shown("HasNotPointsToUnlockLevel") && Shown("okLevel"));
		Assert.False(Shown("yesLevel"));
		Do("click okLevel", "frames 1");
		Assert.False(Shown("UnlockLevelPanel"));
		PlayerPrefs.SetInt("PlayerPoints", 3000);
		// Declining keeps the level locked and the points unspent; accepting then spends exactly
		// 3000, leaving 0.
		Do("click UnlockLevelBtn", "frames 1", "click noLevel", "frames 1");
		Assert.Equal(0, Pref("Level1"));
		Do("click UnlockLevelBtn", "frames 1", "click yesLevel", "frames 1");
		Assert.Equal(1, Pref("Level1"));
		Assert.Equal("0", Label("pointslabel"));
		Assert.True(Shown("selectLevelBtn"));
		// The second car costs 4000, so this also leaves 0 points.
		PlayerPrefs.SetInt("PlayerPoints", 4000);
		Do("click selectLevelBtn", "frames 1", "click carNextBtn", "frames 1", "click UnlockCarBtn", "frames 1", "click yesCar", "frames 1");
		Assert.Equal(1, Pref("Car1"));
		Assert.Equal(0, Pref("PlayerPoints"));
		Assert.True(Shown("SelectCarBtn"));
	}

	[Fact]
	public void MuteSilencesTheMusicAndUnmuteBringsItBack()
	{
		ToMainMenu();
		AudioSource music = Obj("music").GetComponent<AudioSource>();
		Do("click settingsBtn", "frames 1", "click MuteOff", "frames 1");
		Assert.Equal(1, Pref("SoundMute"));
		// Muting sets the music source to 0; unmuting restores 0.7, the first-launch MusicVolume.
		Assert.Equal(0f, music.volume);
		Do("click MuteOn", "frames 1");
		Assert.Equal(0.7f, music.volume);
		Assert.True(Shown("MuteOff"));
	}

	[Fact]
	public void SelectCarStartsTheRaceWithThatCarAndKeepsTheScreenAwake()
	{
		ToMainMenu();
		PlayerPrefs.SetInt("Car2", 1);
		Do("click playGameBtn", "frames 1", "click selectLevelBtn", "frames 1", "click carNextBtn", "frames 1", "click carNextBtn", "frames 1");
		// Cleared first, so the final check shows the car button itself sets NeverSleep.
		Screen.sleepTimeout = 0;
		// LoadLevel sets no wait, so the level switches at the end of the tap's frame; the second
		// frame runs the race's Start calls.
		Do("click SelectCarBtn", "frames 2");
		Assert.Equal("Melvavex Hill Climbing", Application.loadedLevelName);
		Assert.Same(Obj("BrownCar"), PlayController.tempCar);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void RaceAndBrakeButtonsDriveTheCarAndTheDistanceScores()
	{
		Engine.Load("Melvavex Hill Climbing");
		Transform car = Obj("RedCar").transform;
		// 250 frames are 5 s of throttle.
		Do("press RaceButton", "frames 250");
		float speed = car.rigidbody.velocity.z;
		// The speed label reads about twice the forward velocity, rounded down by up to 2; the
		// score label about the distance along z, up to 3 below it.
		Assert.InRange(int.Parse(Label("speed")), 2 * speed - 2, 2 * speed);
		Assert.InRange(int.Parse(Label("score")), car.position.z - 3, car.position.z);
		Do("release RaceButton", "press BrakeButton", "frames 50");
		// One second of braking (50 frames) must take more than 15 off the forward speed.
		Assert.True(car.rigidbody.velocity.z < speed - 15);
		// Only the driven car gets throttle, so GreenCar stays at z = 0 to three decimals.
		Assert.Equal(0, Obj("GreenCar").transform.position.z, 3);
	}

	[Fact]
	public void ClockTicksAndEmptyFuelLoses()
	{
		Engine.Load("Melvavex Hill Climbing");
		Do("frames 60");
		// 60 frames are 1.2 s, shown as "0:01".
		Assert.Equal("0:01", Label("timeOfGame"));
		Do("frames 7600");
		// 7660 frames in all would be 153.2 s, but the clock reads 2:30 (150 s, 7500 frames). Once
		// the loss sets timeScale to 0, Engine adds 0 to the time in each later frame.
		Assert.Equal("2:30", Label("timeOfGame"));
		Assert.Equal(0f, Obj("fuel").GetComponent<UISlider>().sliderValue);
		Assert.Equal("YOU LOSE", Label("winLoseLabel"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void FlippedCarLoses()
	{
		Engine.Load("Melvavex Hill Climbing");
		// A 180° turn about z puts the car upside down, and one frame is enough for the loss to
		// show.
		Do("frames 10", "rotate RedCar 0 0 180", "frames 1");
		Assert.True(Shown("WinLosePanel"));
		Assert.Equal("YOU LOSE", Label("winLoseLabel"));
	}

	[Fact]
	public void ReachingTheFinishWins()
	{
		Engine.Load("Melvavex Hill Climbing");
		// 4000 frames are 80 s of throttle toward the finish at z = 10000.
		Do("press RaceButton", "frames 4000");
		Assert.Equal("YOU WIN", Label("winLoseLabel"));
		Assert.Equal(Label("score"), Label("winLoseScore"));
		// The points are the score divided by 10 in whole numbers, for example 1234 to 123.
		Assert.Equal(int.Parse(Label("score")) / 10, int.Parse(Label("winLosePoints")));
	}

	[Fact]
	public void PauseResumeRestartAndMainMenuBankPointsOnlyOnceTheRunIsOver()
	{
		Engine.Load("Melvavex Hill Climbing");
		Do("press RaceButton", "frames 100", "click PauseButton", "frames 1");
		Vector3 at = Obj("RedCar").transform.position;
		Do("frames 10");
		// At timeScale 0, Engine skips FixedUpdate and all motion, so ten paused frames leave the
		// car where it was.
		Assert.Equal(at, Obj("RedCar").transform.position);
		Assert.True(Shown("pausePenal"));
		Do("click resumeButton", "frames 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("pausePenal"));
		Do("click PauseButton", "frames 1", "click restartButton", "frames 2");
		Assert.Equal(2, Printed("level loaded: Melvavex").Length);
		// Restarting mid-run banks nothing; points come only after the flip ends the run and the
		// main menu button is used.
		Assert.Equal(0, Pref("PlayerPoints"));
		Do("press RaceButton", "frames 300", "rotate RedCar 0 0 180", "frames 1", "click mainMenuButton", "frames 1");
		Assert.Equal("MainMenuScene", Application.loadedLevelName);
		// Three hundred frames (6 s) of driving bank between 10 and 100 points.
		Assert.InRange(Pref("PlayerPoints"), 10, 100);
	}

	[Fact]
	public void LevelThreePauseButtonTogglesAndItsPanelResumesOrLeaves()
	{
		Engine.Load("ExampleProject_beta_2");
		Do("frames 1", "click pause_button", "frames 1");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("pause_panal"));
		Do("click pause_button", "frames 1");
		Assert.Equal(1f, Time.timeScale);
		Do("click pause_button", "frames 1", "click PauseBackToGame", "frames 1");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("pause_panal"));
		// The speed is set while the game runs; 140 is over the 130 loss speed, so the loss panel
		// with its restart button opens after the next frame.
		Obj("RedCar").rigidbody.velocity = new Vector3(0, 0, 140);
		Do("frames 1", "click RestartGame", "frames 2");
		Assert.Equal(2, Printed("level loaded: ExampleProject_beta_2").Length);
		Do("click pause_button", "frames 1", "click PauseBactToMain", "frames 1");
		Assert.Equal("StartScene", Application.loadedLevelName);
	}

	[Fact]
	public void SpeedOf130AfterRoundingLoses()
	{
		Engine.Load("ExampleProject_beta_2");
		// Pausing first keeps the set velocities exact, because a paused frame applies neither
		// gravity nor forces.
		Do("frames 1", "click pause_button", "frames 1");
		// 129.4 rounds down to 129, which does not lose; 129.6 rounds up to 130, which does.
		Obj("RedCar").rigidbody.velocity = new Vector3(0, 0, 129.4f);
		Do("frames 1");
		Assert.False(Shown("loss_panal"));
		Obj("RedCar").rigidbody.velocity = new Vector3(0, 0, 129.6f);
		Do("frames 1");
		Assert.True(Shown("loss_panal"));
		Assert.Equal(1, Pref("gameover"));
	}

	[Fact]
	public void SpeedScoresAfterFiveSecondsAndTheHighScoreIsKeptAtTheEnd()
	{
		Engine.Load("ExampleProject_beta_2");
		// 245 frames are 4.9 s, still before scoring starts; 20 more make 5.3 s.
		Do("press RaceButton", "frames 245");
		Assert.Equal("0", Label("lable"));
		Do("frames 20");
		Assert.True(int.Parse(Label("lable")) > 0);
		Assert.Equal(0f, PlayerPrefs.GetFloat("highscore"));
		Do("frames 500");
		Assert.True(Shown("loss_panal"));
		float best = PlayerPrefs.GetFloat("highscore");
		Assert.Equal(float.Parse(Label("lable")), best);
		Do("click RestartGame", "frames 2");
		// Restarting at once with 140 ends the new run almost at once with a lower score, so the
		// saved best must stay unchanged.
		Obj("RedCar").rigidbody.velocity = new Vector3(0, 0, 140);
		Do("frames 2");
		Assert.True(Shown("loss_panal"));
		Assert.Equal(best, PlayerPrefs.GetFloat("highscore"));
	}

	[Fact]
	public void EscapeOpensTheQuitPanelWhoseButtonsQuitOrGoBack()
	{
		Engine.Load("ExampleProject_beta_2");
		Do("frames 1", "key escape", "frames 1");
		Assert.True(Shown("panal_quit"));
		Do("click QuitPanalCancelButton", "frames 1");
		Assert.Equal("StartScene", Application.loadedLevelName);
		Engine.Load("ExampleProject_beta_2");
		// Yes quits the program and sets Engine.quit, so the host loop would stop.
		Do("frames 1", "key escape", "frames 1", "click QuitPanalYesButton", "frames 1");
		Assert.True(Engine.quit);
		// Start resets the engine, so frames run again. The main menu's escape then quits
		// directly, giving the second "quit" line.
		Start();
		ToMainMenu();
		Do("key escape", "frames 1");
		Assert.Equal(2, Printed("quit").Length);
	}

	[Fact]
	public void AirDragSlowsACoastingCarAndAntiRollBarsPushTheWheelsApart()
	{
		Engine.Load("Melvavex Hill Climbing");
		AntiRollBar front = Obj("RedCar").GetComponent<AntiRollBar>();
		Do("frames 100");
		// After 100 frames the car stands level, both front wheels are equally compressed, and the
		// bar adds nothing.
		Assert.Equal(0f, front.wheel1.suspensionForceInput);
		// Turning +10° about z lifts the +x side, so wheel1, the left wheel at x = -1, is pressed
		// in more. The bar pushes it up by exactly what it takes from wheel2.
		Do("rotate RedCar 0 0 10", "frames 2");
		Assert.True(front.wheel1.compression > front.wheel2.compression);
		Assert.True(front.wheel1.suspensionForceInput > 0);
		Assert.Equal(-front.wheel1.suspensionForceInput, front.wheel2.suspensionForceInput);
		Obj("GreenCar").rigidbody.velocity = new Vector3(0, 0, 50);
		Do("frames 50");
		// The stub physics has no ground friction, so the speed lost in one coasting second (50 to
		// between 40 and 49) comes from the car's own scripts, with the throttle at 0.
		Assert.InRange(Obj("GreenCar").rigidbody.velocity.z, 40, 49);
	}
}
