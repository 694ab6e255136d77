/*
 * When a collider tagged "challan" enters while the dialogue is hidden, this zeroes the saved
 * joystick values, hides the joystick held by ExitCarScript and opens the dialogue.
 * DialougeBoxFalse, called from ExitCarScript.OkButtonclicked, closes the dialogue, hides the
 * parking path and shows the passenger with its Animator switched on.
 */
using UnityEngine;

public class ChallanPositionScript : MonoBehaviour {
    public GameObject challanobjectivetext, challandialouge, passengercharacter,
    parkingpath;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        // The activeInHierarchy check stops repeated entries from reopening the dialogue.
        if (other.GetComponent<Collider>().tag.Equals("challan") && !challandialouge.activeInHierarchy)
        {
            PlayerPrefs.SetFloat("JoyStickValX",0);
            PlayerPrefs.SetFloat("JoyStickValY",0);
            FindObjectOfType<ExitCarScript>().MyJoystick.SetActive(false);
            print("joystick false");
            challandialouge.SetActive(true);
        }
    }

    public void DialougeBoxFalse()
    {
        challandialouge.SetActive(false);
        parkingpath.SetActive(false);
        passengercharacter.SetActive(true);
        passengercharacter.GetComponent<Animator>().enabled = true;
    }
}
