/*
 * Handles the buttons on the level-complete dialog. Next moves the saved level of the current
 * stunt type on by one and loads that scene, or the main menu past the last level. Home shows a
 * loading panel and waits two seconds before leaving.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameCompleteScript : MonoBehaviour {

	public GameObject loading;
	// Use this for initialization
	void Start () {

	}

	
	
	public void NextButtonClicked()
	{
		AdsController.instance.ShowIntertestial ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Gameplay may have set timeScale to 0, so it is restored before the next scene loads.
		Time.timeScale = 1;
		// The saved "stunt" value picks the level set: 1 is loop, 2 is stunt, 3 is pipe. Any other
		// value loads nothing.
		if (PlayerPrefs.GetInt ("stunt") == 1) {
			// For example, a stored CurrentLevelloop of 3 becomes 4 and "Levelloop4" loads. At 16
			// the main menu loads, but the value 16 is still saved.
			int level = PlayerPrefs.GetInt ("CurrentLevelloop", 1);
			level++;
			PlayerPrefs.SetInt ("CurrentLevelloop", level);

			if (level <= 15) {
				Application.LoadLevel ("Levelloop" + level);
			} else {
				Application.LoadLevel ("MainMenu");
			}
		} else if (PlayerPrefs.GetInt ("stunt") == 2) {
			int level = PlayerPrefs.GetInt ("CurrentLevelstunt", 1);
			level++;
			PlayerPrefs.SetInt ("CurrentLevelstunt", level);

			// Straight stunt mode has 12 levels.
			if (level <= 12) {
				Application.LoadLevel ("Levelstunt" + level);
			} else {
				Application.LoadLevel ("MainMenu");
			}
		}
		else if (PlayerPrefs.GetInt ("stunt") == 3) {
			// The bonus of 1000 cash is paid only when the pipe level just finished is level 1.
			if (PlayerPrefs.GetInt ("CurrentLevelpipe") == 1) {
				PlayerPrefs.SetInt ("UserCash", PlayerPrefs.GetInt ("UserCash") + 1000);
			}
			int level = PlayerPrefs.GetInt ("CurrentLevelpipe", 1);
			level++;
			PlayerPrefs.SetInt ("CurrentLevelpipe", level);

			if (level <= 15) {
				Application.LoadLevel ("Levelpipe" + level);
			} else {
				Application.LoadLevel ("MainMenu");
			}
		}
	}
	
	public void HomeButtonClicked()
	{
		UnityAdsHelper.instance.ShowAd();
		loading.SetActive (true);
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// WaitForSeconds runs on scaled time, so timeScale must be 1 before the wait starts, or
		// the wait would never end.
		Time.timeScale = 1;
		StartCoroutine (wait());

	}

	IEnumerator wait(){

		yield return new WaitForSeconds (2);
		loading.SetActive (false);
		Application.LoadLevel ("MainMenu");
	}
}
