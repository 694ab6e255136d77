using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the valet hand-off: the parking boy's dialogue, a timed key swap, then camera and on-foot
/// control pass to the parking boy.
/// </summary>
public class ParkingboyScript : MonoBehaviour
{
    public GameObject fakeparkingboy,parkingboyoriginal,myplayer,
    parkingboydialouge,//dialouage box of parking boy
    parkingboycamerapivot,//pivot of parking camera attached to parking boy
    parkingboypath,//path for green dot and parkingboy
    finalparkingpath,
    parkingboyoriginalcom,
    arrow,//path to parkingboypoint
    parkingcharacters,//parking and parkingboy character
    parkingcamera,//final parking camera
    maincamerahandle,//disable color lines of main camera
    businessmankey,valletboykey;//businessman and valletboy keys

	// Use this for initialization
	void Start () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        // Checks the tag of the first collider found on the other object or its children, not the
        // tag of the object itself.
        if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("parkingboy"))
        {
            parkingboydialouge.SetActive(true);//dialouge box of parking boy
            print("parking boy is here");
        }
    }
    /// <summary>
    /// Disables this trigger and the hotel parking trigger so the hand-off cannot start a second
    /// time.
    /// </summary>
    public void parkingboyokbuttonclicked()
    {
        parkingcharacters.SetActive(true);
        StartCoroutine(keychange());
        parkingcamera.SetActive(true);//parking camera start
        parkingboydialouge.SetActive(false);//dialouge box
        fakeparkingboy.SetActive(false);
        myplayer.SetActive(false);
        parkingboypath.SetActive(false);
        arrow.SetActive(false);
        gameObject.GetComponent<BoxCollider>().enabled = false;
        GameObject.FindObjectOfType<HotelParkingScript>().gameObject.GetComponent<BoxCollider>().enabled = false;
        maincamerahandle.SetActive(false);//main camera rider module color filter
        // The 3 s delay is longer than the 1.2 s key swap, so the swap finishes while the parking
        // camera is showing.
        Invoke("parkingboyscripthandler", 3f);
    }
    IEnumerator keychange()
    {
        businessmankey.SetActive(true);
        yield return new WaitForSeconds(1.2f);
        businessmankey.SetActive(false);
        valletboykey.SetActive(true);
    }
    public void parkingboyscripthandler()
    {
        parkingcamera.SetActive(false);
        maincamerahandle.SetActive(true);//main camera rider module color filter
        parkingcharacters.SetActive(false);
        parkingboyoriginal.SetActive(true);
        FindObjectOfType<EVP.VehicleCameraController>().target = parkingboycamerapivot.transform;
        finalparkingpath.SetActive(true);
        // From here on, ExitCarScript works on the parking boy as its player.
        FindObjectOfType<ExitCarScript>().player = parkingboyoriginal;
        FindObjectOfType<ExitCarScript>().playerCom = parkingboyoriginalcom;
    }
}
