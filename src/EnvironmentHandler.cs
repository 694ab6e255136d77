using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements ;

public class EnvironmentHandler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void BackButtonClicked()
    {
        Application.LoadLevel("MainMenu");
    }
    public void EnvironmentButtonClicked(int index)
    {
        // The static field carries the chosen environment across the scene load.
        GameConstants.enviormentNo = index;
        Application.LoadLevel("BusSelection");
    }
}
