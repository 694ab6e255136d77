/*
 * Spins this object around its local up axis at 30 degrees per second, scaled by frame time.
 */
using UnityEngine;

public class BusRotation : MonoBehaviour {

    void Start()
    { }

    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * 30f);


    }
}
