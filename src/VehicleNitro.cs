using UnityEngine;

/// <summary>
/// Pushes the bus forward while the nitro button is held.
/// </summary>
public class VehicleNitro : MonoBehaviour {

	public float nitroForce;
	private bool nitroOn;

	public void NitroButtonClickedDown1 ()
	{
		nitroOn = true;
	}

	public void NitroButtonClickedUp1 ()
	{
		nitroOn = false;
	}

	void Update () {
		if (nitroOn) {
			Rigidbody body = GetComponent<Rigidbody> ();
			body.velocity = body.velocity + transform.forward * nitroForce * Time.deltaTime;
		}
	}
}
