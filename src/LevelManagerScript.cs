/*
 * When the scene starts, finds the "Levels" object and reads the stored CurrentLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour {

	private GameObject LevelParent;

	public Text LevelText;

	void Start () {

		LevelParent =GameObject.Find("Levels");
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
	}
	


	void Update () {
	
	}
}
