/*
 * Flashes two lens flares in turn. The blue one blinks twice over half a second, then hands over
 * to the red one, which blinks twice and hands back. The loop runs until the GameObject is
 * deactivated or destroyed.
 */
using UnityEngine;
using System.Collections;

public class LensFlayerHandlerScript : MonoBehaviour {

	public LensFlare car1BL, car1RL;

	// Use this for initialization
	void Start () {
		StartCoroutine (blueLight ());

	}
	

	void Update () {
	
	
	}



	private IEnumerator blueLight()
	{
		car1BL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (0.2f);
		

		StartCoroutine (redLight ());
	}

	private IEnumerator redLight()
	{


		car1RL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.2f);
		

		StartCoroutine (blueLight ());
	}




}
