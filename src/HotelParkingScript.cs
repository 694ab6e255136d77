using UnityEngine;

/// <summary>
/// The hotel parking trigger. ParkingboyScript turns its BoxCollider off once the valet takes the
/// bus.
/// </summary>
public class HotelParkingScript : MonoBehaviour {

}
