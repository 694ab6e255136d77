/*
 * Handles the level-failed dialog. Restart reloads the current scene by its index, Home loads the
 * main menu, and both set timeScale back to 1 first.
 */
using UnityEngine;

public class GameFailScript : MonoBehaviour {

	public Transform cars;
	// Use this for initialization
	void Start () {
	
	}
	

	
	public void RestartButtonClicked()
	{
		AdsController.instance.ShowIntertestial ();
		Time.timeScale = 1;
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void HomeButtonClicked()
	{
		UnityAdsHelper.instance.ShowAd();
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}



}
