// Stand-in for the vehicle physics package's camera controller, which is not here: it keeps its
// target and moves the camera onto it each frame, no smoothing.
using UnityEngine;

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour
	{
		public class SmoothFollowSettings
		{
			public bool followVelocity = true;
		}

		public static VehicleCameraController instance;
		public Transform target, targetFixedPosition;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		void Awake ()
		{
			instance = this;
		}

		void LateUpdate ()
		{
			if (target) {
				transform.position = target.position;
			}
		}
	}
}
