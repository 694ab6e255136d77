/*
 * On reaching a "stuntfinalposition" trigger, clears the camera target, hides the buttons,
 * disables the "stuntfailshow" collider and shows completion after 1 s.
 */
using UnityEngine;

public class StuntFinalPosition : MonoBehaviour {
    /// <summary>
    /// Static fields survive scene loads, so Start resets this for each new level.
    /// </summary>
    public static bool isOver = false; 
	// Use this for initialization
	void Start () {
        isOver = false; 
	}
	private void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.tag.Equals("stuntfinalposition") && isOver == false)
        {
            Camera.main.GetComponent<EVP.VehicleCameraController>().target = null ;
            FindObjectOfType<GameplayScript>().HideGameButtons();
            isOver = true;  
            GameObject.Find("stuntfailshow").GetComponent<BoxCollider>().enabled = false;
            Invoke("GameComplete", 1f);
        }
	}
    public void GameComplete()
    {
        FindObjectOfType<GameplayScript>().ShowAdGameComplete();

    }
}
