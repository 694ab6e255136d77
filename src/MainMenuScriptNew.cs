/*
 * Runs the main menu. It shows a banner, asks for a rating every third visit until the app is
 * rated, and opens mode selection, the social UIs, the exit dialog and store pages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class MainMenuScriptNew : MonoBehaviour
{

	public GameObject loading;
	public GameObject RateUsDialog;
	public GameObject ExitDialog;

	void Start ()
	{

		AdsController.instance.ShowBannerTR ();
		Time.timeScale = 1;

		// The counter starts at 1 and goes up on each visit to the menu. On the first visit it is
		// 1, so no dialog shows and 2 is saved. On the third visit it is 3, so the dialog shows,
		// and it shows again on the sixth.
		int rateDialog = PlayerPrefs.GetInt ("ShowRateDialog", 1);
		int ratedApp = PlayerPrefs.GetInt ("AlreadyRated");
		if (ratedApp == 0 && rateDialog % 3 == 0) {
			ShowRateDialog ();
		}
		rateDialog++;
		PlayerPrefs.SetInt ("ShowRateDialog", rateDialog);
	}

	public void ShowAchievement()
	{
		Debug.Log("Achievements");
		// Opens the UI of whichever Social platform is active.
		Social.ShowAchievementsUI ();
	}
	
	public void ShowLeaderBoard()
	{
		Social.ShowLeaderboardUI ();
	}

	public void PlayButtonClicked ()
	{
		AdsController.instance.ShowIntertestial ();
		AdmobScript.instance.HideBannerView ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		loading.SetActive (true);
		StartCoroutine(LoadModeSelection());
	}

    IEnumerator LoadModeSelection()
    {
       SceneManager.LoadSceneAsync("ModeSelection");
        yield return null;
    }

    void Update ()
	{
		// On Android the Back key arrives as Escape, so pressing it opens the exit dialog.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ShowExitDialog ();
		}
	
	}

	public void ShowRateDialog ()
	{
		RateUsDialog.SetActive (true);
	}

	public void Ad(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");

	}
	public void LikeButtonClicked ()
	{
		// This flag stops the rate dialog from ever showing again.
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		RateUsDialog.SetActive (false);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
	}
	
	public void LaterButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		RateUsDialog.SetActive (false);
	}

	public void ShowExitDialog ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		ExitDialog.SetActive (true);
	}
	
	public void YesButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.Quit ();
		
	}
	
	public void NoButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		ExitDialog.SetActive (false);
	}
	public void QuitButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		ShowExitDialog ();
	}
	
	public void MoreAppsButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
}
