// Stand-in for the Unity engine: the built-in components and assets the game's scripts use. Not
// Unity's code; only what the scripts call.
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
	}

	public class LensFlare : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		/// <summary>The active object tagged "MainCamera" that has a Camera.</summary>
		public static Camera main {
			get { return Engine.objects.Where (o => o.activeInHierarchy && o.CompareTag ("MainCamera")).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	public class Sprite : Object
	{
	}

	public class RuntimeAnimatorController : Object
	{
	}
}
