/*
 * Watches triggers on this vehicle. The first "stuntfail" hit halves the time scale, hides the
 * game buttons and shows the fail screen after 1 scaled second, which is 2 real seconds at half
 * speed. "CamIn" and "CamOut" point the camera at child 1 or child 0.
 */
using UnityEngine;

public class StuntFailScript : MonoBehaviour
{
    /// <summary>
    /// Set on the first fail so later hits don't schedule another fail screen.
    /// </summary>
    bool isgamefail;
    // Use this for initialization
    void Start()
    {
        isgamefail = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("stuntfail") && isgamefail == false)
        {
            print("coming here");
            Time.timeScale = 0.5f;
            Invoke("Gameovershow", 1f);
            isgamefail = true;
            FindObjectOfType<GameplayScript>().HideGameButtons();
        }

        if (other.gameObject.tag == "CamIn")
        {
            EVP.VehicleCameraController.instance.target = this.gameObject.transform.GetChild(1);
        }

        if (other.gameObject.tag == "CamOut")
        {
            EVP.VehicleCameraController.instance.target = this.gameObject.transform.GetChild(0);
        }
    }
    public void Gameovershow()
    {
        FindObjectOfType<GameplayScript>().ShowAdGamefail();

    }
}
