/*
 * Handles leaving the bus on foot and the end-of-level dialogues. ExitCarClicked hides the
 * speedometer and game buttons, shows the player and joystick, and aims the vehicle camera at
 * playerCom without velocity following. It also freezes the four car rigidbodies as kinematic and
 * moves the player to the exit point for SelectedBus 1 to 4; any other number leaves the position
 * unchanged. ParkingboyScript can replace player and playerCom before this runs.
 */
using UnityEngine;

public class ExitCarScript : MonoBehaviour
{
    public Transform playerPos1, playerPos2, playerPos3, playerPos4;
    public GameObject player, joystick;
    public Rigidbody carKinematic1, carKinematic2, carKinematic3, carKinematic4;
    public GameObject playerCom, exitCarButton, PlayerAnimator, FakePoliceMan, MyJoystick;
    public AudioSource GPsound, Dancesound;
    public RuntimeAnimatorController DancerAnimator;
    public GameObject DanceDialog;
    public GameObject speedmeter; 
    // Use this for initialization
    void Start()
    {
    }

    public void ExitCarClicked()
    {
        speedmeter.SetActive(false);
        print("Exit Car button Clicked");
        player.SetActive(true);
         joystick.SetActive(true);
        exitCarButton.SetActive(false);
        FindObjectOfType<EVP.VehicleCameraController>().target = playerCom.transform;
        FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = false;
        FindObjectOfType<GameplayScript>().HideGameButtons();
        carKinematic1.GetComponent<Rigidbody>().isKinematic = true;
        carKinematic2.GetComponent<Rigidbody>().isKinematic = true;
        carKinematic3.GetComponent<Rigidbody>().isKinematic = true;
        carKinematic4.GetComponent<Rigidbody>().isKinematic = true;
        int BusNo = PlayerPrefs.GetInt("SelectedBus", 1);
        if (BusNo == 1)
        {
            player.transform.position = playerPos1.transform.position;
        }
        else if (BusNo == 2)
        {
            player.transform.position = playerPos2.transform.position;
        }
        else if (BusNo == 3)
        {
            player.transform.position = playerPos3.transform.position;
        }
        else if (BusNo == 4)
        {
            player.transform.position = playerPos4.transform.position;
        }
    }

    /// <summary>
    /// Undoes the kinematic freeze applied in ExitCarClicked.
    /// </summary>
    public void CarKinematicFalse()
    {
        carKinematic1.GetComponent<Rigidbody>().isKinematic = false;
        carKinematic2.GetComponent<Rigidbody>().isKinematic = false;
        carKinematic3.GetComponent<Rigidbody>().isKinematic = false;
        carKinematic4.GetComponent<Rigidbody>().isKinematic = false;
    }

    /// <summary>
    /// Closes the challan dialogue, mutes GPsound and offers the dance one second later.
    /// </summary>
    public void OkButtonclicked()
    {
        FindObjectOfType<ChallanPositionScript>().DialougeBoxFalse();
        GPsound.enabled = false;
        Invoke("ShowDancingDialog", 1f);
    }

    void ShowDancingDialog()
    {
        DanceDialog.SetActive(true);
    }

    /// <summary>
    /// Both timers start from this click: the dance begins at 1 s and the completion screen appears
    /// at 18 s. Declining instead shows completion at 2 s.
    /// </summary>
    public void DanceDialogYesButtonClicked()
    {
        InvokeGameCompleteAfterDance();
        DanceDialog.SetActive(false);
        Invoke("StartDance", 1f);
    }

    public void DanceDialogNoButtonClicked()
    {
        InvokeGameCompleteWithoutDance();
        DanceDialog.SetActive(false);
    }

    /// <summary>
    /// Detaches the "Harry" child before PlayerAnimator is deactivated, so that child stays active
    /// in the scene. The fake policeman is placed at the animator's last position.
    /// </summary>
    void StartDance()
    {
        Dancesound.enabled = true;
        PlayerAnimator.transform.Find("Harry").gameObject.transform.parent = null;
        FakePoliceMan.SetActive(true);
        FakePoliceMan.transform.position = PlayerAnimator.transform.position;
        PlayerAnimator.SetActive(false);
    }

    public void InvokeGameCompleteAfterDance()
    {
        Invoke("Gamecomplete", 18f);
    }

    public void InvokeGameCompleteWithoutDance()
    {
        Invoke("Gamecomplete", 2f);
    }

    public void Gamecomplete()
    {
        FindObjectOfType<GameplayScript>().ShowGameComplete();
    }
}
