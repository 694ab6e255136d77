using UnityEngine;

public class EnableTrafficColliders : MonoBehaviour {

    public BoxCollider[] trafficCars;
	// Use this for initialization
	void Start () {
    
        // The listed colliders keep their scene state for 1 s, then all are enabled.
        Invoke("EnableBoxCollidersOfTrafficCars", 1f);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void EnableBoxCollidersOfTrafficCars()
    {
        foreach(BoxCollider box in trafficCars)
        {
            box.enabled = true;
        }
    }
}
