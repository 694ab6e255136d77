// Stand-in for the Unity engine: objects, components and their life cycle, kept small so that the
// game's scripts run outside Unity. Not Unity's code; only what the scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<T> ()).FirstOrDefault (c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating does nothing more here. Unity also calls OnDisable on the object's enabled
		/// scripts when it goes inactive.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) {
				Activate ();
			}
		}

		// Awake (the first time) and OnEnable for this object and its children that are now active.
		void Activate ()
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				behaviour.Wake ();
			}
			foreach (var child in transform.children.ToList ()) {
				if (child.gameObject.activeSelf) {
					child.gameObject.Activate ();
				}
			}
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> ()
		{
			return components.OfType<T> ().Concat (transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ())).FirstOrDefault (c => c != null);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			if (component is MonoBehaviour behaviour && activeInHierarchy) {
				behaviour.Wake ();
			}
			return component;
		}

		/// <summary>
		/// A component without the method is skipped silently. Unity's SendMessage, with its
		/// default options, logs an error when no component receives the message.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo method = Engine.Method (behaviour, methodName);
				method?.Invoke (behaviour, method.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awake;
		internal bool started;

		internal bool live {
			get { return enabled && !destroyed && gameObject.activeInHierarchy; }
		}

		internal void Wake ()
		{
			if (!awake) {
				awake = true;
				Engine.Call (this, "Awake");
			}
			if (enabled) {
				Engine.Call (this, "OnEnable");
			}
		}

		public void StartCoroutine (System.Collections.IEnumerator routine)
		{
			Engine.Step (new Engine.Routine { owner = this, body = routine });
		}

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.calls.Add (new Engine.Routine { owner = this, method = methodName, at = Engine.now + time, rate = repeatRate });
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 eulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		// Unity turns by z, then x, then y; the roll leaves the forward axis where it is.
		public Vector3 forward {
			get {
				double yaw = eulerAngles.y * System.Math.PI / 180, pitch = eulerAngles.x * System.Math.PI / 180;
				return new Vector3 ((float)(System.Math.Sin (yaw) * System.Math.Cos (pitch)), (float)-System.Math.Sin (pitch), (float)(System.Math.Cos (yaw) * System.Math.Cos (pitch)));
			}
		}

		/// <summary>
		/// Adds the angles straight onto eulerAngles. Unity's Rotate instead composes the turn
		/// about the object's own local axes.
		/// </summary>
		public void Rotate (Vector3 eulers)
		{
			eulerAngles = eulerAngles + eulers;
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>
		/// Matches direct children by name only. Unity's Transform.Find also takes a path through
		/// several children.
		/// </summary>
		public Transform Find (string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}
	}
}
