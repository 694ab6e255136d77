/*
 * Runs a level list that stores the chosen level and loads environment selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour
{

	
	void Start ()
	{
		
		Time.timeScale = 1;
		int level = PlayerPrefs.GetInt ("totalLevels", 1);
	}

	public void LevelButtonClicked (int level)
	{

		GameObject.Find("buttonclick").GetComponent<AudioSource> ().Play ();
			
		// The stored level is 1-based and has no mode suffix.
		PlayerPrefs.SetInt ("CurrentLevel", level + 1);
		// The loading image is turned on before the blocking scene load.
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Application.LoadLevel ("Environment Selection");
	}

	void Update ()
	{
	
	}
	public void BackButtonClicked ()
	{
		GameObject.Find("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("MainMenu");
	}
}
