/*
 * Unlocks stunt levels up to totalLevelsstunt and makes the highest of them the current level. A
 * button press stores the picked level and loads vehicle selection, with the loading panel
 * showing. Back shows an ad and returns to the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

/// <summary>
/// Level select for straight stunt mode, with 12 lock icons under "Locks".
/// </summary>
public class LevelSelectionstunts : MonoBehaviour {

	private GameObject[] locks;
	public GameObject loading;

	private int selectedLevel;
	void OnEnable() {
		AdsController.instance.ShowChartBoost ();
	}
	void Awake() {

	}
	void Start () {
		
		Time.timeScale = 1;
		// This count must match both the number of children under "Locks" and the level limit that
		// GameCompleteScript uses for stunt mode.
		locks = new GameObject[12];
		int level = PlayerPrefs.GetInt ("totalLevelsstunt", 1);
		selectedLevel = level - 1;
		PlayerPrefs.SetInt ("CurrentLevelstunt", selectedLevel + 1);

		GameObject locksObj = GameObject.Find ("Locks");
		for (int i = 0; i < 12; i++) {
			locks [i] = locksObj.transform.GetChild (i).gameObject;
		}
		for (int i = 0; i < 12; i++) {
			locks [i].SetActive (true);
		}

		// For example, a totalLevelsstunt of 5 hides locks 0 to 4, and levels 6 to 12 stay locked.
		for (int i = 0; i < level && i < locks.Length; i++) {
			locks [i].SetActive (false);
		}
	}

	public void LevelButtonClicked (int level)
	{

		GameObject.Find("buttonclick").GetComponent<AudioSource> ().Play ();
		// For example, button index 2 stores level 3.
		PlayerPrefs.SetInt ("CurrentLevelstunt", level + 1);
		loading.SetActive (true);
		StartCoroutine (LoadBusSelection ());
	}

	IEnumerator LoadBusSelection() {
		SceneManager.LoadSceneAsync("BusSelection");
		yield return null;
	}
	public void SelectButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource> ().Play ();
	}

	public void showAd(){

	}
	public void BackButtonClicked ()
	{
		UnityAdsHelper.instance.ShowAd();
		GameObject.Find("buttonclick").GetComponent<AudioSource> ().Play ();
		StartCoroutine (LoadMainMenu ());
	}
	IEnumerator LoadMainMenu() {
		SceneManager.LoadSceneAsync("MainMenu");
		yield return null;
	}

	
}
