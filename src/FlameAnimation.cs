/*
 * Drives a flame image through four sprites, 0.03 seconds per frame, and hides it between cycles.
 * The coroutine starts a fresh copy of itself at the end, so the loop runs until the GameObject is
 * deactivated or destroyed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FlameAnimation : MonoBehaviour
{



	public Sprite flame1, flame2,flame3,flame4;
	public Image Flame;
	private float time;

	
	private void Start () {
		time = 0.03f;
		StartCoroutine (Flaming ());
	}

	private IEnumerator Flaming()
	{
		yield return new WaitForSeconds (time);
		Flame.enabled=true;
		Flame.sprite = flame1;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame2;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame3;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame4;
		yield return new WaitForSeconds (time);
		Flame.enabled=false;

		StartCoroutine (Flaming ());
	}



	private void Update () {

	
	}
}
