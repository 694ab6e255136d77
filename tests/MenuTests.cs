/*
 * Drives the main menu and its image slideshow through Scenes and Engine, then checks the menu's
 * objects, PlayerPrefs and the text the game writes to Output. Each test starts from the base
 * class's cleared PlayerPrefs and time scale of 1, so counters such as ShowRateDialog start unset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void MainMenuShowsTheRateDialogOnEveryThirdVisitUntilRated ()
	{
		// Six visits run in one test: the dialog is expected only on visit 3, and AlreadyRated set
		// after visit 4 means visit 6 checks that rating stops it.
		for (int visit = 1; visit <= 6; visit++) {
			SceneManager.LoadSceneAsync ("MainMenu");
			// Zeroing the time scale before the menu's first frame lets the next assert show that
			// the menu itself sets it back to 1.
			Time.timeScale = 0;
			MainMenuScriptNew menu = Scenes.MainMenu ();
			Engine.Frame ();
			Assert.Equal (1, Time.timeScale);
			Assert.Equal (visit == 3, menu.RateUsDialog.activeSelf);
			if (visit == 4) {
				PlayerPrefs.SetInt ("AlreadyRated", 1);
			}
		}
		// After six visits the stored counter is expected at 7, one above the visit count.
		Assert.Equal (7, PlayerPrefs.GetInt ("ShowRateDialog"));
		Assert.Contains ("Ad: banner", Output);
	}

	[Fact]
	public void LikeSavesTheRatingAndOpensTheStoreWhileLaterOnlyCloses ()
	{
		MainMenuScriptNew menu = Scenes.MainMenu ();
		menu.ShowRateDialog ();
		// Later is checked first, so the zero AlreadyRated and the missing OpenURL cannot be left
		// over from Like.
		menu.LaterButtonClicked ();
		Assert.False (menu.RateUsDialog.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("AlreadyRated"));
		Assert.DoesNotContain ("OpenURL", Output);

		menu.ShowRateDialog ();
		menu.LikeButtonClicked ();
		Assert.False (menu.RateUsDialog.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.app", Output);
	}

	[Fact]
	public void PlayShowsTheAdsAndLoadingThenLoadsModeSelection ()
	{
		MainMenuScriptNew menu = Scenes.MainMenu ();
		Engine.Frame ();
		// The sound is fetched before Play, so the assert shows that the click itself started it.
		AudioSource click = GameObject.Find ("buttonclick").GetComponent<AudioSource> ();
		menu.PlayButtonClicked ();
		Assert.True (click.isPlaying);
		Assert.True (menu.loading.activeSelf);
		Assert.Contains ("Ad: interstitial", Output);
		Assert.Contains ("AdMob: banner hidden", Output);
		// No frame runs after the click, so the scene load has to happen inside PlayButtonClicked.
		Assert.Equal ("ModeSelection", Scene);
	}

	[Fact]
	public void EscapeOrQuitOpensTheExitDialogWhereYesQuitsAndNoCloses ()
	{
		MainMenuScriptNew menu = Scenes.MainMenu ();
		Engine.Frame ();
		Assert.False (menu.ExitDialog.activeSelf);
		Engine.PressKey (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (menu.ExitDialog.activeSelf);
		menu.NoButtonClicked ();
		Assert.False (menu.ExitDialog.activeSelf);
		// The extra frame checks that the dialog stays closed after No.
		Engine.Frame ();
		Assert.False (menu.ExitDialog.activeSelf);

		menu.QuitButtonClicked ();
		Assert.True (menu.ExitDialog.activeSelf);
		// Quit only opens the dialog, and nothing containing Quit may be printed before Yes.
		Assert.DoesNotContain ("Quit", Output);
		menu.YesButtonClicked ();
		Assert.Contains ("Application.Quit", Output);
	}

	[Fact]
	public void LinksOpenTheirPagesAndPlayGamesShowsItsUI ()
	{
		MainMenuScriptNew menu = Scenes.MainMenu ();
		menu.MoreAppsButtonClicked ();
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", Output);
		menu.Ad ();
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.app", Output);
		menu.ShowAchievement ();
		Assert.Contains ("Social: achievements UI", Output);
		menu.ShowLeaderBoard ();
		Assert.Contains ("Social: leaderboard UI", Output);
	}

	[Fact]
	public void SlideshowShowsOneImageAtATimeAndWrapsAfterTheFourth ()
	{
		var slideshow = Scenes.Add<MainMenuAnimationScript> ("Slideshow");
		Scenes.Wire (slideshow, true, "img1 img2 img3 img4");
		GameObject[] images = { slideshow.img1, slideshow.img2, slideshow.img3, slideshow.img4 };
		Engine.Frame ();
		// Six rounds pass the fourth image, so rounds 4 and 5 check through shown % 4 that the
		// show wraps back to img1 and img2.
		for (int shown = 0; shown < 6; shown++) {
			for (int i = 0; i < 4; i++) {
				Assert.Equal (i == shown % 4, images [i].activeSelf);
			}
			// The current image must still show after 5.9, and the next round's checks run after
			// 0.1 more, which fixes each switch at the 6 mark.
			Engine.Run (5.9f);
			Assert.True (images [shown % 4].activeSelf);
			Engine.Run (0.1f);
		}
	}
}
