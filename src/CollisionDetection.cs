/*
 * Releases any "barrier"-tagged object this touches by making its Rigidbody non-kinematic, so
 * physics then moves it.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("barrier"))
        {
            other.GetComponent<Rigidbody>().isKinematic = false;
            Debug.Log("collided");
        }
        
    }
}
