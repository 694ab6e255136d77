/*
 * Runs a level. Start activates the chosen vehicle, points the camera at it and keeps the driving
 * buttons hidden until ShowGameButtons sets isGameStarted. Outside mode 1, Update counts LevelTime
 * down and calls ShowGameOver when it reaches zero. ShowGameComplete pays cash, unlocks the next
 * level of the current stunt type and opens the complete dialog. The static flags and instance let
 * other scripts read the state and call into this class. The pause check reads
 * PauseMenuScript.isGamePaused.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EVP;
public class GameplayScript : MonoBehaviour {
	
	public GameObject Controls;

		
		/// <summary>
		/// ShowGameButtons picks entries by control scheme and uses indices 0, 1 and 2, so this
		/// array needs at least three entries.
		/// </summary>
		public GameObject[] GameButtons;
	
	public static bool isGameStarted;
	
	public static bool isGameComplete;
	
	public Text TimeText;
	
	/// <summary>
	/// Seconds the countdown starts from. Only modes other than 1 use it.
	/// </summary>
	public float LevelTime;
	
	private float currentTime;
	
	public  GameObject GameCompleteDialog;
	
	public GameObject GameFailDialog;
	
	public  Text RewardText;

	public GameObject completeText;

	public  GameObject pausedialouge;
	public GameObject nitrobutton;
	public GameObject resetbutton;

	public AudioSource nitrobuttonsound;
	public GameObject[] Bike;

	/// <summary>
	/// Set in Awake so other scripts can reach it from their own Start.
	/// </summary>
	public static GameplayScript instance;

	public bool nitroCheck;

	void Awake(){
	
		instance = this;
	}
	void Start () {
		
		// SelectedBus is 1-based and Bike holds bus 1 at index 0.
		int selectedVehicle = PlayerPrefs.GetInt("SelectedBus", 1) - 1;

		// Child 0 of each vehicle is the camera target and child 2 is its fixed camera position,
		// so the children must stay in that order. For example, a SelectedBus of 3 uses Bike[2].
		VehicleCameraController.instance.target = Bike[selectedVehicle].transform.GetChild(0);
		VehicleCameraController.instance.targetFixedPosition = Bike[selectedVehicle].transform.GetChild(2);
		Bike[selectedVehicle].SetActive(true);

		int mode = 	PlayerPrefs.GetInt("SelectedMode");
		Debug.Log (mode);

		if (mode == 1) {
			Debug.Log ("Pehla chal rha hai");
			nitrobutton.SetActive (true);
			GameObject.Find ("nitrobar").SetActive (true);
		
		} else if (mode != 1) {
			Debug.Log ("dusra chal rha hai");
			nitrobutton.SetActive (false);
		}
						
		// These statics outlive a scene reload, for example a restart, so each level clears them
		// here.
		isGameStarted = false;
		isGameComplete = false;
		HideGameButtons();
		currentTime = LevelTime;
	}

	public void HideGameButtons()
	{
		foreach(var item in GameButtons)
		{
			item.SetActive(false);
		}
	}
	
	public void ShowGameButtons()
	{
		int mode = PlayerPrefs.GetInt("SelectedMode");
		isGameStarted = true;
		foreach(var item in GameButtons)
		{
			item.SetActive(true);
		}

		// Once nitroCheck is true it stays true. Outside mode 1, its Inspector value decides
		// whether the nitro button shows.
		if (mode==1) {	
			nitroCheck = true; 
		}
		if (nitroCheck) {
			nitrobutton.SetActive (true);
		} else {
			nitrobutton.SetActive (false);
		}

		// The scheme defaults to 2. With 1, buttons 0 and 1 are hidden; with 2, button 2 is
		// hidden; any other value leaves all of them visible.
		int controls = PlayerPrefs.GetInt ("Controls", 2);
		if (controls == 1) {
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
		} else if (controls == 2) {
			GameButtons [2].SetActive (false);
		}
	}
	
	
	void Update () {

		// Outside mode 1 the timer counts down while the level is played, and the level fails once
		// it has run out.
		if(PlayerPrefs.GetInt("SelectedMode",1) != 1){
			if(isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused)
			{
				currentTime -= Time.deltaTime;
				TimeText.text = ToMinuteSeconds(currentTime);
			}
			else if(isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused)
			{
				ShowGameOver();
			}
		}
	}

	public void ShowGameOver()
	{
		


		isGameComplete = true;
		HideGameButtons();
		
		
		
		GameFailDialog.SetActive(true);
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelFailsound").GetComponent<AudioSource> ().Play ();

	}

	public void ShowAdGameComplete(){
		Invoke ("ShowGameComplete",2f);
	}
	public void ShowAdGamefail(){
		Invoke ("ShowGameOver",2f);
	}
	public void ShowGameComplete()
	{
		completeText.SetActive (false);
	

			// The reward is 1000 times the level played. For example, finishing level 4 adds 4000
			// cash and shows "4000". totalLevels moves up only when the level played is the
			// highest one unlocked, so replaying an earlier level unlocks nothing.
			if (PlayerPrefs.GetInt ("stunt") == 1) {
				int totalLevels = PlayerPrefs.GetInt ("totalLevelsloop", 1);

				int level = PlayerPrefs.GetInt ("CurrentLevelloop", 1);

				int currentamount = PlayerPrefs.GetInt ("UserCash");
				currentamount = currentamount + 1000 * level;
				RewardText.text = (1000 * level) + "";
				PlayerPrefs.SetInt ("UserCash", currentamount);
				if (level == totalLevels) {
					totalLevels++;
					PlayerPrefs.SetInt ("totalLevelsloop", totalLevels);
				}

			}
			 else if (PlayerPrefs.GetInt ("stunt") == 2) {
				int totalLevels = PlayerPrefs.GetInt ("totalLevelsstunt", 1);

				int level = PlayerPrefs.GetInt ("CurrentLevelstunt", 1);

				int currentamount = PlayerPrefs.GetInt ("UserCash");
				currentamount = currentamount + 1000 * level;
				RewardText.text = (1000 * level) + "";
				PlayerPrefs.SetInt ("UserCash", currentamount);
				if (level == totalLevels) {
					totalLevels++;
					PlayerPrefs.SetInt ("totalLevelsstunt", totalLevels);
				}
			
			} else if (PlayerPrefs.GetInt ("stunt") == 3) {
				int totalLevels = PlayerPrefs.GetInt ("totalLevelspipe", 1);

				int level = PlayerPrefs.GetInt ("CurrentLevelpipe", 1);

				int currentamount = PlayerPrefs.GetInt ("UserCash");
				currentamount = currentamount + 1000 * level;
				RewardText.text = (1000 * level) + "";
				PlayerPrefs.SetInt ("UserCash", currentamount);
				if (level == totalLevels) {
					totalLevels++;
					PlayerPrefs.SetInt ("totalLevelspipe", totalLevels);
				}
			
			}
			
			
			// Setting this stops the timer branch in Update from also failing the level.
			isGameComplete = true;
			HideGameButtons ();

			GameCompleteDialog.SetActive (true);
			GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
			GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();

		}


	/// <summary>
	/// The seconds are truncated to whole numbers. For example, 125.7 gives 2 minutes and 5
	/// seconds, shown as "2 : 05". A value just below zero on the last tick truncates to 0 and
	/// shows "0 : 00".
	/// </summary>
	string ToMinuteSeconds(float time)
	{
		int mins = (int)time / 60;
		int secs = (int)time % 60;
		
		if(secs < 10)
		{
			return mins +" : 0" +secs;
		}else
		{
			return mins +" : " +secs; 
		}
	}



	public void pausebuttonclicked() {
		
			// The integer Range leaves out its upper bound, so random is 1 or 2, each about half
			// the time.
			int random = Random.Range(1, 3);
			if (random == 1)
			{
				UnityAdsHelper.instance.ShowRewardedAd ();
			}
			else if (random == 2)
			{
			AdmobScript.instance.ShowVideo();
			}
	
		HideGameButtons ();
		// With timeScale at 0, physics and scaled timers stop until a later screen sets it back to
		// 1.
		Time.timeScale = 0;
		Controls.SetActive (false);
		pausedialouge.SetActive (true);
	}


		public void ShowAd(){
	}

	public void NitroButtonClickedDown ()
	{

		// The VehicleNitro is looked up on each press rather than kept in a field.
		FindObjectOfType<VehicleNitro>().NitroButtonClickedDown1 ();
		nitrobuttonsound.Play ();
	}

	public void NitroButtonClickedUp ()
	{
		FindObjectOfType<VehicleNitro>().NitroButtonClickedUp1 ();
		nitrobuttonsound.Stop ();
	}
}
