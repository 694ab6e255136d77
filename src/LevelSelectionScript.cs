/*
 * Runs level selection for loop mode. It shows 15 lock icons, unlocks as many as totalLevelsloop
 * and stores the chosen level in CurrentLevelloop before loading vehicle selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelSelectionScript : MonoBehaviour {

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
		locks = new GameObject[15];
		int level = PlayerPrefs.GetInt ("totalLevelsloop", 1);
		// The highest unlocked level becomes the current one, so going on without picking plays
		// it.
		selectedLevel = level - 1;
		PlayerPrefs.SetInt ("CurrentLevelloop", selectedLevel + 1);

		GameObject locksObj = GameObject.Find ("Locks");
		for (int i = 0; i < 15; i++) {
			locks [i] = locksObj.transform.GetChild (i).gameObject;
		}
		for (int i = 0; i < 15; i++) {
			locks [i].SetActive (true);
		}

		// For example, with 3 unlocked, locks 0 to 2 are hidden. A stored total above 15 is capped
		// by locks.Length.
		for (int i = 0; i < level && i < locks.Length; i++) {
			locks [i].SetActive (false);
		}
	}

	public void LevelButtonClicked (int level)
	{
		
		GameObject.Find("buttonclick").GetComponent<AudioSource> ().Play ();
		// The button index starts at 0, and CurrentLevelloop starts at 1.
		PlayerPrefs.SetInt ("CurrentLevelloop", level + 1);
		loading.SetActive (true);
		StartCoroutine (LoadBusSelection ());
	}

	/// <summary>
	/// The scene loads asynchronously, and the coroutine only yields one frame after starting the
	/// load.
	/// </summary>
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
