/*
 * Checks GameplayScript and its dialogs: level start, buttons, timer, rewards, pause, nitro, stunt
 * triggers and moving between levels. StartLevel stores the mode, the stunt kind and bus 2 in
 * PlayerPrefs, builds the level with Scenes.Level and runs one frame. Tests then act through
 * calls, SendMessage trigger hits and Engine.Run, reading SceneTest's Output, Scene and Playing.
 * Stunt values 1, 2 and 3 pick the PlayerPrefs keys ending in loop, stunt and pipe, as the
 * theories pair them. Timed results are checked just before and just after their moment.
 */
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameplayTests : SceneTest
{
	// A level of the given mode ("SelectedMode") and stunt value, with bus 2 selected and started.
	static GameplayScript StartLevel (int mode, int stunt = 2, float levelTime = 60)
	{
		PlayerPrefs.SetInt ("SelectedMode", mode);
		PlayerPrefs.SetInt ("stunt", stunt);
		PlayerPrefs.SetInt ("SelectedBus", 2);
		GameplayScript level = Scenes.Level (levelTime);
		Engine.Frame ();
		return level;
	}

	[Fact]
	public void LevelStartPutsTheCameraOnTheSelectedBusAndHidesTheButtons ()
	{
		GameplayScript level = StartLevel (1);
		Assert.Same (level, GameplayScript.instance);
		Assert.True (level.Bike [1].activeSelf);
		Assert.False (level.Bike [2].activeSelf);
		// Child 0 of the bus is CameraTarget and child 2 is FixedCameraPoint, in the order
		// Scenes.Level makes them.
		Assert.Same (level.Bike [1].transform.GetChild (0), VehicleCameraController.instance.target);
		Assert.Same (level.Bike [1].transform.GetChild (2), VehicleCameraController.instance.targetFixedPosition);
		Assert.True (level.nitrobutton.activeSelf);
		Assert.True (GameObject.Find ("nitrobar").activeSelf);
		Assert.All (level.GameButtons, button => Assert.False (button.activeSelf));

		// A scene load comes before the second level built in this test. In mode 2 the level
		// starts with the nitro button hidden.
		SceneManager.LoadSceneAsync ("Levelstunt1");
		Assert.False (StartLevel (2).nitrobutton.activeSelf);
	}

	[Fact]
	public void GameButtonsFollowTheControlsAndTheNitroSetting ()
	{
		GameplayScript level = StartLevel (2);
		// With Controls never set, the left and right buttons show without the steering wheel. In
		// mode 2 nitro stays hidden until nitroCheck is set.
		level.ShowGameButtons ();
		Assert.True (GameplayScript.isGameStarted);
		Assert.Equal (new[] { true, true, false }, System.Array.ConvertAll (level.GameButtons, b => b.activeSelf));
		Assert.False (level.nitrobutton.activeSelf);

		// Controls 1 swaps to the steering wheel alone.
		PlayerPrefs.SetInt ("Controls", 1);
		level.nitroCheck = true;
		level.ShowGameButtons ();
		Assert.Equal (new[] { false, false, true }, System.Array.ConvertAll (level.GameButtons, b => b.activeSelf));
		Assert.True (level.nitrobutton.activeSelf);

		SceneManager.LoadSceneAsync ("CityStuntMode");
		level = StartLevel (1);
		level.ShowGameButtons ();
		Assert.True (level.nitrobutton.activeSelf);
	}

	[Fact]
	public void TimerCountsDownWhilePlayedAndFailsTheLevelWhenItRunsOut ()
	{
		// A 66.5 s level. The timer only runs once ShowGameButtons starts play, so the text stays
		// empty for the first second.
		GameplayScript level = StartLevel (2, 2, 66.5f);
		Engine.Run (1);
		Assert.Equal ("", level.TimeText.text);
		level.ShowGameButtons ();
		Engine.Run (1);
		// 66.5 − 1 = 65.5 s left, shown as minutes and whole seconds: "1 : 05".
		Assert.Equal ("1 : 05", level.TimeText.text);
		Engine.Run (55);
		// 55 s more leaves 10.5 s, shown as "0 : 10".
		Assert.Equal ("0 : 10", level.TimeText.text);
		// With timeScale 0, 20 s of frames take nothing off the timer.
		Time.timeScale = 0;
		Engine.Run (20);
		Assert.Equal ("0 : 10", level.TimeText.text);
		Time.timeScale = 1;
		// 10.4 s leaves 0.1 s and no failure. The next 0.2 s runs the timer out and opens the fail
		// dialog with its sound.
		Engine.Run (10.4f);
		Assert.False (level.GameFailDialog.activeSelf);
		Engine.Run (0.2f);
		Assert.True (level.GameFailDialog.activeSelf);
		Assert.True (Playing ("LevelFailsound"));
	}

	[Fact]
	public void CityModeHasNoTimer ()
	{
		// Mode 1 with a 1 s limit: after 3 s there is still no time text and no failure.
		GameplayScript level = StartLevel (1, 0, 1);
		level.ShowGameButtons ();
		Engine.Run (3);
		Assert.Equal ("", level.TimeText.text);
		Assert.False (level.GameFailDialog.activeSelf);
	}

	[Fact]
	public void LevelCompleteGivesTheRewardAndShowsTheDialogTwoSecondsLater ()
	{
		// 300 + 1000 reward = 1300. With no level stored, the reward is 1000 and totalLevelsstunt
		// ends at 2.
		PlayerPrefs.SetInt ("UserCash", 300);
		GameplayScript level = StartLevel (2);
		level.ShowGameButtons ();
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Play ();
		level.ShowAdGameComplete ();
		AssertLevelEndsTwoSecondsLater (level, level.GameCompleteDialog, "LevelCompleteSound");
		Assert.Equal (1300, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("1000", level.RewardText.text);
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevelsstunt"));
	}

	// The dialog shows 2 s later, with the buttons hidden, GPSound stopped and the end sound playing.
	static void AssertLevelEndsTwoSecondsLater (GameplayScript level, GameObject dialog, string sound)
	{
		// Checks that the dialog is not shown at 1.9 s but is at 2.0 s.
		Engine.Run (1.9f);
		Assert.False (dialog.activeSelf);
		Engine.Run (0.1f);
		Assert.True (dialog.activeSelf);
		Assert.All (level.GameButtons, button => Assert.False (button.activeSelf));
		Assert.False (Playing ("GPSound"));
		Assert.True (Playing (sound));
	}

	[Theory]
	[InlineData (1, "loop")]
	[InlineData (2, "stunt")]
	[InlineData (3, "pipe")]
	public void RewardIsAThousandTimesTheLevelAndOnlyTheHighestUnlocksTheNext (int stunt, string mode)
	{
		GameplayScript level = StartLevel (2, stunt);
		// Completing level 4 while 4 is the highest unlocked pays 4 × 1000 and raises the total to
		// 5.
		PlayerPrefs.SetInt ("totalLevels" + mode, 4);
		PlayerPrefs.SetInt ("CurrentLevel" + mode, 4);
		level.ShowGameComplete ();
		Assert.Equal ((4000, 5), (PlayerPrefs.GetInt ("UserCash"), PlayerPrefs.GetInt ("totalLevels" + mode)));
		// Replaying level 2 pays 2000 more (6000 in all), but the total stays 5.
		PlayerPrefs.SetInt ("CurrentLevel" + mode, 2);
		level.ShowGameComplete ();
		Assert.Equal ((6000, 5), (PlayerPrefs.GetInt ("UserCash"), PlayerPrefs.GetInt ("totalLevels" + mode)));
		Assert.Equal ("2000", level.RewardText.text);
	}

	[Fact]
	public void GameOverShowsTheFailDialogTwoSecondsLater ()
	{
		GameplayScript level = StartLevel (2);
		level.ShowGameButtons ();
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Play ();
		level.ShowAdGamefail ();
		AssertLevelEndsTwoSecondsLater (level, level.GameFailDialog, "LevelFailsound");
	}

	[Fact]
	public void PauseFreezesTimeAndShowsThePauseDialog ()
	{
		GameplayScript level = StartLevel (2);
		level.ShowGameButtons ();
		level.pausebuttonclicked ();
		// Either of the two rewarded video paths may run on pause.
		Assert.Matches ("Unity Ads: rewardedVideo|AdMob: rewarded video", Output);
		Assert.Equal (0, Time.timeScale);
		Assert.False (level.Controls.activeSelf);
		Assert.True (level.pausedialouge.activeSelf);
		Assert.All (level.GameButtons, button => Assert.False (button.activeSelf));
	}

	[Fact]
	public void NitroPushesTheBusForwardWhileHeld ()
	{
		// nitroForce is 20 and the bus faces +z at zero angles. Holding for 1 s adds 20 × 1 to
		// velocity z and nothing to x.
		GameplayScript level = StartLevel (1);
		Rigidbody bus = level.Bike [1].GetComponent<Rigidbody> ();
		level.NitroButtonClickedDown ();
		Assert.True (level.nitrobuttonsound.isPlaying);
		Engine.Run (1);
		Assert.Equal (20, bus.velocity.z, 2);
		Assert.Equal (0, bus.velocity.x, 2);
		level.NitroButtonClickedUp ();
		Assert.False (level.nitrobuttonsound.isPlaying);
		// Releasing stops the push; with nothing slowing it here, the velocity stays 20.
		Engine.Run (1);
		Assert.Equal (20, bus.velocity.z, 2);
	}

	[Fact]
	public void CompleteDialogNextLoadsTheNextLevelAndHomeGoesToTheMenu ()
	{
		// From level 3, Next shows an interstitial, resets timeScale to 1, stores level 4 and
		// loads Levelstunt4.
		PlayerPrefs.SetInt ("CurrentLevelstunt", 3);
		GameCompleteScript complete = StartLevel (2).GameCompleteDialog.GetComponent<GameCompleteScript> ();
		Time.timeScale = 0.5f;
		complete.NextButtonClicked ();
		Assert.Contains ("Ad: interstitial", Output);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (4, PlayerPrefs.GetInt ("CurrentLevelstunt"));
		Assert.Equal ("Levelstunt4", Scene);

		// Home shows a video ad and keeps loading shown for 2 s before going to MainMenu.
		complete = StartLevel (2).GameCompleteDialog.GetComponent<GameCompleteScript> ();
		complete.gameObject.SetActive (true);
		complete.HomeButtonClicked ();
		Assert.Contains ("Unity Ads: video", Output);
		Engine.Run (1.9f);
		Assert.True (complete.loading.activeSelf);
		Engine.Run (0.1f);
		Assert.False (complete.loading.activeSelf);
		Assert.Equal ("MainMenu", Scene);
	}

	[Theory]
	[InlineData (1, "loop", 15)]
	[InlineData (2, "stunt", 12)]
	[InlineData (3, "pipe", 15)]
	public void NextAfterTheLastLevelReturnsToTheMenu (int stunt, string mode, int last)
	{
		// The last levels are 15 for loop, 12 for stunt and 15 for pipe. Next from the one before
		// loads the last, and Next from the last goes to MainMenu.
		PlayerPrefs.SetInt ("CurrentLevel" + mode, last - 1);
		StartLevel (2, stunt).GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
		Assert.Equal ("Level" + mode + last, Scene);
		StartLevel (2, stunt).GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void LeavingPipeLevelOneGivesAThousandCoins ()
	{
		// Next from pipe level 1 gives 1000 coins, and Next from level 2 adds none.
		PlayerPrefs.SetInt ("CurrentLevelpipe", 1);
		StartLevel (2, 3).GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
		Assert.Equal (1000, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("Levelpipe2", Scene);
		StartLevel (2, 3).GameCompleteDialog.GetComponent<GameCompleteScript> ().NextButtonClicked ();
		Assert.Equal (1000, PlayerPrefs.GetInt ("UserCash"));
	}

	[Fact]
	public void FailDialogRestartsTheSameLevelAndHomeGoesToTheMenu ()
	{
		// Restart reloads the active scene, Levelloop3, after an interstitial and resets timeScale
		// to 1.
		SceneManager.LoadSceneAsync ("Levelloop3");
		GameFailScript fail = StartLevel (2, 1).GameFailDialog.GetComponent<GameFailScript> ();
		Time.timeScale = 0;
		fail.RestartButtonClicked ();
		Assert.Contains ("Ad: interstitial", Output);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Levelloop3", Scene);

		StartLevel (2, 1).GameFailDialog.GetComponent<GameFailScript> ().HomeButtonClicked ();
		Assert.Contains ("Unity Ads: video", Output);
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void StuntFailSlowsTimeAndFailsTheLevelOnce ()
	{
		GameplayScript level = StartLevel (2);
		level.ShowGameButtons ();
		GameObject bus = level.Bike [1];
		// A "stuntfail" hit halves timeScale, hides the buttons and opens the fail dialog after 6
		// s.
		bus.SendMessage ("OnTriggerEnter", Scenes.Tagged ("stuntfail"));
		Assert.Equal (0.5f, Time.timeScale);
		Assert.All (level.GameButtons, button => Assert.False (button.activeSelf));
		Engine.Run (5.9f);
		Assert.False (level.GameFailDialog.activeSelf);
		Engine.Run (0.1f);
		Assert.True (level.GameFailDialog.activeSelf);

		// With the state reset, a second hit changes nothing for 4 s, so the trigger acts only
		// once.
		level.GameFailDialog.SetActive (false);
		Time.timeScale = 1;
		bus.SendMessage ("OnTriggerEnter", Scenes.Tagged ("stuntfail"));
		Engine.Run (4);
		Assert.Equal (1, Time.timeScale);
		Assert.False (level.GameFailDialog.activeSelf);
	}

	[Fact]
	public void CameraTriggersSwitchBetweenInsideAndOutside ()
	{
		GameObject bus = StartLevel (2).Bike [1];
		// "CamIn" moves the camera to child 1, InsideCameraTarget; "CamOut" moves it back to child
		// 0.
		bus.SendMessage ("OnTriggerEnter", Scenes.Tagged ("CamIn"));
		Assert.Same (bus.transform.GetChild (1), VehicleCameraController.instance.target);
		bus.SendMessage ("OnTriggerEnter", Scenes.Tagged ("CamOut"));
		Assert.Same (bus.transform.GetChild (0), VehicleCameraController.instance.target);
	}

	[Fact]
	public void StuntFinishCompletesTheLevelOnce ()
	{
		GameplayScript level = StartLevel (2);
		level.ShowGameButtons ();
		GameObject bus = level.Bike [1];
		// The finish clears the camera target, hides the buttons and turns off the stuntfailshow
		// collider. A second hit is ignored, the dialog opens at 3 s, and the 1000 reward is paid
		// only once.
		bus.SendMessage ("OnTriggerEnter", Scenes.Tagged ("stuntfinalposition"));
		Assert.Null (VehicleCameraController.instance.target);
		Assert.All (level.GameButtons, button => Assert.False (button.activeSelf));
		Assert.False (GameObject.Find ("stuntfailshow").GetComponent<BoxCollider> ().enabled);
		bus.SendMessage ("OnTriggerEnter", Scenes.Tagged ("stuntfinalposition"));
		Engine.Run (2.9f);
		Assert.False (level.GameCompleteDialog.activeSelf);
		Engine.Run (0.1f);
		Assert.True (level.GameCompleteDialog.activeSelf);
		Engine.Run (4);
		Assert.Equal (1000, PlayerPrefs.GetInt ("UserCash"));
	}
}
