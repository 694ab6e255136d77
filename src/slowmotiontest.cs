using UnityEngine;

public class slowmotiontest : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;	
	}
	
	// Update is called once per frame
	void Update () {
        // Sets half speed again whenever the scale is exactly 1.
        if(Time.timeScale == 1f)
        {
            Time.timeScale = 0.5f;
        }
	}
}
