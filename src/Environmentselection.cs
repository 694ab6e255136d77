/*
 * Sets up a menu for choosing a stunt category. Each button saves "stunt" as 1 for loop, 2 for
 * straight stunt or 3 for pipe, which BusSelectionScriptNew later reads to pick the level counter
 * and scene prefix. It then shows Loading and loads that category's level-selection scene.
 */
using System. Collections ;
using System. Collections. Generic ;
using UnityEngine;
using UnityEngine.UI ;
using UnityEngine.SceneManagement;

public class Environmentselection : MonoBehaviour
{
  public GameObject Loading ; 
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void loopmode()
    {
        Loading.SetActive(true); 
        PlayerPrefs.SetInt("stunt", 1);
        SceneManager.LoadSceneAsync("LevelSelectionLoop");

    }

    public void Straightstuntmode()
    {
        PlayerPrefs.SetInt("stunt", 2);
        Loading.SetActive(true); 
        SceneManager.LoadSceneAsync("LevelSelectionStunt");  
    }

    public void pipemode()
    {
        PlayerPrefs.SetInt("stunt", 3);

        Loading.SetActive(true);
       
        SceneManager.LoadSceneAsync("LevelSelectionPipe");
    }


    public void backbutton()
    {
        Loading.SetActive(true);
        StartCoroutine(LoadModeSelection()); 

    }

    /// <summary>
    /// Keeps the loading panel up for 2 seconds, then hides it and starts loading ModeSelection.
    /// </summary>
    IEnumerator LoadModeSelection()
    {
        yield return new WaitForSeconds(2);
        Loading.SetActive(false);

        SceneManager.LoadSceneAsync("ModeSelection");
    }


}
