/*
 * Walks the selection screens in play order (mode, level type, environment, level lists and bus
 * selection) and checks which scene each button loads, which PlayerPrefs keys it writes and which
 * objects it shows or hides. Helpers hold the repeated checks: SelectLevel runs one script against
 * the three level-list components, and Buses, Infos and AssertShows compare the six bus slots with
 * the expected one. Bus tests set UserCash, bus status and mode keys before building the screen,
 * then run a frame so its startup reads them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : SceneTest
{
	[Fact]
	public void ModeSelectionSavesTheModeAndLoadsItsScene ()
	{
		ModeSelectionScript modes = Scenes.ModeSelection ();
		modes.cityStuntMode ();
		Assert.True (modes.loading.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedMode"));
		Assert.Equal ("BusSelection", Scene);

		// A new screen is built for each button, because the previous call already loaded another
		// scene.
		Scenes.ModeSelection ().StuntMode ();
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedMode"));
		Assert.Equal ("levelstypeselection", Scene);

		Scenes.ModeSelection ().backbuttonclicked ();
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void LevelTypeSelectionSavesTheStuntValueAndBackWaitsTwoSeconds ()
	{
		// The three buttons map to stunt values 1, 2 and 3 and to the loop, stunt and pipe lists;
		// bus selection later reads the same key.
		Scenes.LevelTypeSelection ().loopmode ();
		Assert.Equal ((1, "LevelSelectionLoop"), (PlayerPrefs.GetInt ("stunt"), Scene));
		Scenes.LevelTypeSelection ().Straightstuntmode ();
		Assert.Equal ((2, "LevelSelectionStunt"), (PlayerPrefs.GetInt ("stunt"), Scene));
		Environmentselection types = Scenes.LevelTypeSelection ();
		types.pipemode ();
		Assert.True (types.Loading.activeSelf);
		Assert.Equal ((3, "LevelSelectionPipe"), (PlayerPrefs.GetInt ("stunt"), Scene));

		types = Scenes.LevelTypeSelection ();
		types.backbutton ();
		// The split run fixes the back delay at 2: at 1.9 the active scene is still the pipe list
		// loaded just above.
		Engine.Run (1.9f);
		Assert.True (types.Loading.activeSelf);
		Assert.Equal ("LevelSelectionPipe", Scene);
		Engine.Run (0.1f);
		Assert.False (types.Loading.activeSelf);
		Assert.Equal ("ModeSelection", Scene);
	}

	[Fact]
	public void EnvironmentButtonSetsTheEnvironmentAndBackGoesToTheMenu ()
	{
		var environments = Scenes.Add<EnvironmentHandler> ("Environments");
		// The argument is stored unchanged in the static GameConstants.enviormentNo.
		environments.EnvironmentButtonClicked (3);
		Assert.Equal (3, GameConstants.enviormentNo);
		Assert.Equal ("BusSelection", Scene);
		Scenes.Add<EnvironmentHandler> ("Environments").BackButtonClicked ();
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void LevelSelectionsHideTheUnlockedLocksAndSaveTheChosenLevel ()
	{
		// The loop and pipe lists have 15 locks and the stunt list has 12. The mode string is the
		// suffix of each list's totalLevels and CurrentLevel keys.
		SelectLevel<LevelSelectionScript> ("loop", 15);
		SelectLevel<LevelSelectionstunts> ("stunt", 12);
		SelectLevel<LevelSelectionPipe> ("pipe", 15);
	}

	/// <summary>
	/// Generic and dynamic, so the three unrelated list classes can be driven through the same
	/// member names.
	/// </summary>
	void SelectLevel<T> (string mode, int lockCount) where T : MonoBehaviour, new()
	{
		SceneManager.LoadSceneAsync ("LevelSelection");
		// With three levels unlocked, locks 0 to 2 must be hidden and the rest shown, and
		// CurrentLevel is expected to read 3 after the first frame.
		PlayerPrefs.SetInt ("totalLevels" + mode, 3);
		dynamic levels = Scenes.LevelSelection<T> (lockCount);
		Engine.Frame ();
		Assert.Contains ("Ad: Chartboost", Output);
		Transform locks = GameObject.Find ("Locks").transform;
		for (int i = 0; i < lockCount; i++) {
			Assert.Equal (i >= 3, locks.GetChild (i).gameObject.activeSelf);
		}
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel" + mode));
		levels.SelectButtonClicked ();
		Assert.True (Playing ("buttonclick"));

		// Button indexes are zero-based, so index 1 stores level 2.
		levels.LevelButtonClicked (1);
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel" + mode));
		Assert.True (levels.loading.activeSelf);
		Assert.Equal ("BusSelection", Scene);

		((dynamic)Scenes.LevelSelection<T> (lockCount)).BackButtonClicked ();
		Assert.Contains ("Unity Ads: video", Output);
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void LocksStayInsideTheirCountWhateverTheUnlockedCount ()
	{
		// With 20 levels unlocked but only 12 locks, the frame must run within the 12 locks and
		// hide them all, while CurrentLevelstunt takes the full 20.
		PlayerPrefs.SetInt ("totalLevelsstunt", 20);
		Scenes.LevelSelection<LevelSelectionstunts> (12);
		Engine.Frame ();
		Transform locks = GameObject.Find ("Locks").transform;
		for (int i = 0; i < 12; i++) {
			Assert.False (locks.GetChild (i).gameObject.activeSelf);
		}
		Assert.Equal (20, PlayerPrefs.GetInt ("CurrentLevelstunt"));
	}

	[Fact]
	public void PlainLevelListSavesTheLevelAndShowsLoading ()
	{
		// The click sound and the Loading image are created before the list, and the sound is
		// added again before the second list.
		Scenes.Add<AudioSource> ("buttonclick");
		Image loading = Scenes.Add<Image> ("Loading");
		loading.enabled = false;
		// Index 4 stores level 5, and this list goes to Environment Selection rather than
		// BusSelection.
		Scenes.Add<LevelSelectionScriptScroll> ("Levels").LevelButtonClicked (4);
		Assert.Equal (5, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (loading.enabled);
		Assert.Equal ("Environment Selection", Scene);

		Scenes.Add<AudioSource> ("buttonclick");
		Scenes.Add<LevelSelectionScriptScroll> ("Levels").BackButtonClicked ();
		Assert.Equal ("MainMenu", Scene);
	}

	/// <summary>
	/// Both arrays follow bus order, so index i is bus i + 1.
	/// </summary>
	static GameObject[] Buses (BusSelectionScriptNew screen)
	{
		return new[] { screen.Bus1, screen.Bus2, screen.Bus3, screen.Bus4, screen.Bus5, screen.Bus6 };
	}

	static GameObject[] Infos (BusSelectionScriptNew screen)
	{
		return new[] { screen.busInfo1, screen.busInfo2, screen.busInfo3, screen.busInfo4, screen.busInfo5, screen.busInfo6 };
	}

	// Bus n, its info panel and its spec panel are the only ones shown.
	static void AssertShows (BusSelectionScriptNew screen, int bus)
	{
		// Bus numbers start at 1, so slot bus - 1 must be the only active one in each of the three
		// groups.
		for (int i = 0; i < 6; i++) {
			Assert.Equal (i == bus - 1, Buses (screen) [i].activeSelf);
			Assert.Equal (i == bus - 1, Infos (screen) [i].activeSelf);
			Assert.Equal (i == bus - 1, screen.Specifications [i].activeSelf);
		}
	}

	[Fact]
	public void BusSelectionOpensOnBusOneWithTheCoinsShown ()
	{
		// Purchase 1 is what keeps the unlock-all offer hidden, since it shows when Purchase is
		// unset. The 0.5 time scale checks that the screen resets it to 1.
		PlayerPrefs.SetInt ("UserCash", 700);
		PlayerPrefs.SetInt ("Purchase", 1);
		Time.timeScale = 0.5f;
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		AssertShows (screen, 1);
		Assert.Equal (1, Time.timeScale);
		Assert.False (screen.unlockAll.activeSelf);
		Assert.False (screen.leftButton.activeSelf);
		Assert.True (screen.rightButton.activeSelf);
		// The cash text has a leading space and is refreshed from PlayerPrefs every frame, as the
		// 800 check after another frame shows.
		Assert.Equal (" 700", screen.cashText.text);
		PlayerPrefs.SetInt ("UserCash", 800);
		Engine.Frame ();
		Assert.Equal (" 800", screen.cashText.text);
	}

	[Fact]
	public void ArrowsBrowseTheSixBusesShowingLockAndPriceOfLockedOnes ()
	{
		// Only bus 3 is owned, so it is the one slot with no lock, buy button or price.
		PlayerPrefs.SetInt ("Bus3Status", 1);
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		Assert.True (screen.unlockAll.activeSelf);
		for (int bus = 2; bus <= 6; bus++) {
			screen.RightButtonClicked ();
			Engine.Frame ();
			AssertShows (screen, bus);
			Assert.Equal (bus != 3, screen.Locked.activeSelf);
			Assert.Equal (bus != 3, screen.BuyButton.activeSelf);
			// Prices start at bus 2, so bus n uses busPrices[n - 2], with "coins" appended and no
			// space.
			Assert.Equal (bus == 3 ? "" : screen.busPrices [bus - 2] + "coins", screen.BusPriceText.text);
			Assert.True (screen.leftButton.activeSelf);
			Assert.Equal (bus != 6, screen.rightButton.activeSelf);
		}
		for (int bus = 5; bus >= 1; bus--) {
			screen.LeftButtonClicked ();
			Engine.Frame ();
			AssertShows (screen, bus);
			Assert.Equal (bus != 1, screen.leftButton.activeSelf);
		}
		// Back on bus 1, which needs no status key, the lock and the price text are cleared.
		Assert.False (screen.Locked.activeSelf);
		Assert.Equal ("", screen.BusPriceText.text);
	}

	[Fact]
	public void BuyTakesThePriceWhenThereAreEnoughCoins ()
	{
		// 600 coins less bus 2's price leaves 100, so that price is 500 here; after the purchase
		// cashText is set without the leading space.
		PlayerPrefs.SetInt ("UserCash", 600);
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		screen.RightButtonClicked ();
		screen.BuyButtonClicked ();
		Assert.True (screen.BuyDialog.activeSelf);
		// While the buy dialog is open, the left arrow is hidden.
		Assert.False (screen.leftButton.activeSelf);
		screen.NoButtonClickedBuyDialog ();
		Assert.False (screen.BuyDialog.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Bus2Status"));

		screen.BuyButtonClicked ();
		screen.YesButtonClickedBuyDialog ();
		Assert.False (screen.BuyDialog.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("Bus2Status"));
		Assert.Equal (100, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ("100", screen.cashText.text);
	}

	[Fact]
	public void BuyWithTooFewCoinsOpensTheNotEnoughDialog ()
	{
		// 499 is one below bus 2's price of 500, so no coins are taken and the bus stays locked.
		PlayerPrefs.SetInt ("UserCash", 499);
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		screen.RightButtonClicked ();
		screen.BuyButtonClicked ();
		Assert.False (screen.BuyDialog.activeSelf);
		Assert.True (screen.NotEnoughCashDialog.activeSelf);
		screen.OkButtonNotEnoughCash ();
		Assert.False (screen.NotEnoughCashDialog.activeSelf);
		Assert.True (screen.Locked.activeSelf);
		Assert.Equal (499, PlayerPrefs.GetInt ("UserCash"));
	}

	[Fact]
	public void SelectLoadsTheCityOrTheLevelOfTheChosenStuntMode ()
	{
		PlayerPrefs.SetInt ("SelectedMode", 1);
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		screen.SelectButtonClicked ();
		// Select shows loading and hides the spec panels at once; the scene load comes after a
		// delay.
		Assert.True (screen.loading.activeSelf);
		Assert.False (screen.Specifications [0].activeSelf);
		Engine.Run (0.2f);
		Assert.Equal (1, PlayerPrefs.GetInt ("SelectedBus"));
		Assert.Equal ("CityStuntMode", Scene);

		PlayerPrefs.SetInt ("SelectedMode", 2);
		PlayerPrefs.SetInt ("Bus2Status", 1);
		PlayerPrefs.SetInt ("CurrentLevelloop", 4);
		PlayerPrefs.SetInt ("CurrentLevelstunt", 5);
		PlayerPrefs.SetInt ("CurrentLevelpipe", 6);
		// In mode 2 the scene is "Level" plus the list name plus that list's CurrentLevel. For
		// example, stunt 2 with CurrentLevelstunt 5 gives Levelstunt5.
		string[] scenes = { "Levelloop4", "Levelstunt5", "Levelpipe6" };
		for (int stunt = 1; stunt <= 3; stunt++) {
			PlayerPrefs.SetInt ("stunt", stunt);
			SceneManager.LoadSceneAsync ("BusSelection");
			screen = Scenes.BusSelection ();
			Engine.Frame ();
			screen.RightButtonClicked ();
			screen.SelectButtonClicked ();
			// BusSelection is still active at 0.16 and the level at 0.26, which puts the load
			// delay between the two.
			Engine.Run (0.16f);
			Assert.Equal ("BusSelection", Scene);
			Engine.Run (0.1f);
			Assert.Equal (scenes [stunt - 1], Scene);
			Assert.Equal (2, PlayerPrefs.GetInt ("SelectedBus"));
		}
	}

	[Fact]
	public void SelectOfALockedBusGoesToTheBuyFlow ()
	{
		// Bus 2 is not owned and UserCash is unset, so Select leads to the not-enough dialog. Even
		// after a full second, SelectedBus and the scene stay unchanged.
		PlayerPrefs.SetInt ("SelectedMode", 1);
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		screen.RightButtonClicked ();
		screen.SelectButtonClicked ();
		Engine.Run (1);
		Assert.True (screen.NotEnoughCashDialog.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedBus"));
		Assert.Equal ("Test", Scene);
	}

	[Fact]
	public void VideoForCoinsAddsAHundredAndShowsTheReward ()
	{
		PlayerPrefs.SetInt ("UserCash", 50);
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		screen.VideoButtonClicked ();
		// Either ad network may serve the reward, so both outputs are accepted. 50 plus 100 gives
		// 150 in PlayerPrefs at once, while the text waits for the next frame.
		Assert.Matches ("Unity Ads: rewardedVideo|AdMob: rewarded video", Output);
		Assert.Equal (150, PlayerPrefs.GetInt ("UserCash"));
		Assert.True (screen.rewardsuccess.activeSelf);
		Engine.Frame ();
		Assert.Equal (" 150", screen.cashText.text);
	}

	[Fact]
	public void UnlockingEverythingOwnsEveryBusAndHidesTheOffer ()
	{
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		screen.RightButtonClicked ();
		// A failed purchase only shows its panel. UnLockEveryThing then marks buses 2 to 6 owned
		// and clears the current bus 2's lock and price.
		screen.OnPurchaseFailed ();
		Assert.True (screen.purchaseFailed.activeSelf);
		screen.UnLockEveryThing ();
		for (int bus = 2; bus <= 6; bus++) {
			Assert.Equal (1, PlayerPrefs.GetInt ("Bus" + bus + "Status"));
		}
		Assert.Equal (1, PlayerPrefs.GetInt ("Purchase"));
		Assert.False (screen.unlockAll.activeSelf);
		Assert.False (screen.Locked.activeSelf);
		Assert.Equal ("", screen.BusPriceText.text);

		// PlayerPrefs are cleared so UnlockAllClick is seen writing the keys itself, and both
		// panels are turned on so that hiding them is checked.
		PlayerPrefs.DeleteAll ();
		screen.unlockAll.SetActive (true);
		screen.purchaseSuccessful.SetActive (true);
		screen.UnlockAllClick ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Bus6Status"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Purchase"));
		Assert.False (screen.unlockAll.activeSelf);
		Assert.False (screen.purchaseSuccessful.activeSelf);
	}

	[Fact]
	public void BackFromBusSelectionLoadsModeSelection ()
	{
		BusSelectionScriptNew screen = Scenes.BusSelection ();
		Engine.Frame ();
		// Unlike the level-type back, this load is checked with no time run.
		screen.BackButtonClicked ();
		Assert.True (screen.loading.activeSelf);
		Assert.Equal ("ModeSelection", Scene);
	}
}
