using UnityEngine;

public class testanimator : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        // Plays this object's animations at 15 percent of normal speed.
        gameObject.GetComponent<Animator>().speed = 0.15f;
    }

}
