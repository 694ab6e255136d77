/*
 * Shows four images in turn, one at a time, switching every 6 seconds.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour {


	public GameObject img1,img2,img3,img4;
	private int currentImg;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		currentImg = 1;
		// The first call runs at once, then every 6 seconds of scaled time.
		InvokeRepeating ("playAnimation", 0, 6);

	}

	private void playAnimation()
	{
		HideAll ();

		if (currentImg == 1) {
			img1.SetActive(true);
		} else if (currentImg == 2) {
			img2.SetActive(true);
		} else if (currentImg == 3) {
			img3.SetActive(true);
		} else if (currentImg == 4) {
			img4.SetActive(true);
		}

		// Wraps from 4 back to 1, so the images cycle forever.
		currentImg++;
		if (currentImg > 4) {
			currentImg = 1;
		}
	}

	private void HideAll()
	{
		img1.SetActive (false);
		img2.SetActive (false);
		img3.SetActive (false);
		img4.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
