/*
 * Saves the chosen game mode and loads its next scene while showing the loading panel. Mode 1 goes
 * straight to vehicle selection and mode 2 goes to level-type selection. GameplayScript reads
 * SelectedMode: mode 1 gets nitro and has no countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ModeSelectionScript : MonoBehaviour {

	public GameObject loading;
	// Use this for initialization
	void Start () {
	
	}
	

	public void cityStuntMode()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Mode 1 skips level-type selection.
		PlayerPrefs.SetInt ("SelectedMode", 1);
		loading.SetActive (true);
		StartCoroutine (LoadFreeMode());
	}
	IEnumerator LoadFreeMode() {
		SceneManager.LoadSceneAsync("BusSelection");
		yield return null;
	}
	public void StuntMode()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Mode 2 goes through level-type selection and then a level list.
		PlayerPrefs.SetInt ("SelectedMode", 2);
		loading.SetActive (true);
		StartCoroutine (LoadCareer());
	}
	IEnumerator LoadCareer() {
		SceneManager.LoadSceneAsync("levelstypeselection");
		yield return null;
	}
	public void backbuttonclicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		loading.SetActive (true);
		StartCoroutine (LoadMainMenu());
	}
	IEnumerator LoadMainMenu() {
		SceneManager.LoadSceneAsync("MainMenu");
		yield return null;
	}
}
