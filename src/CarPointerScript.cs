/*
 * Makes this marker follow the chosen bus, taken as the child of "Cars" at SelectedBus minus 1
 * (default 1, giving child 0). Each frame it copies that bus's x, z and yaw while keeping its own
 * height and x tilt, with z fixed at 90.
 */
using UnityEngine;

public class CarPointerScript : MonoBehaviour
{
    GameObject CarsParent, SelectedCar;
    // Use this for initialization
    void Start()
    {
        CarsParent = GameObject.Find("Cars");
        int BusNumber = PlayerPrefs.GetInt("SelectedBus", 1);
        BusNumber--;
        SelectedCar = CarsParent.transform.GetChild(BusNumber).gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(SelectedCar.transform.position.x, transform.position.y, SelectedCar.transform.position.z);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, SelectedCar.transform.eulerAngles.y, 90);
    }
}
