// A plain stand-in for the Unity engine: only what src/ and the start call, not the engine itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { W, A, S, D, F, R }

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	// Holds Euler angles only.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public class Object {
		public string name;

		/// <summary>
		/// Removes the object from the scene at once, unlike Unity, which destroys it after the
		/// current Update loop. A component passed here is left in place, where Unity would remove
		/// it from its object.
		/// </summary>
		public static void Destroy (Object obj) { GameObject.scene.Remove (obj as GameObject); }
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject> ();
		public List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public Animation animation => GetComponent<Animation> ();

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public static GameObject Find (string name) => scene.Find (o => o.name == name);

		public static GameObject[] FindGameObjectsWithTag (string tag) => scene.FindAll (o => o.tag == tag).ToArray ();

		/// <summary>
		/// Here a message that no behaviour handles is skipped silently, unlike Unity, whose
		/// default SendMessage options log an error when nothing receives it.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => gameObject.animation;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal void Call (string methodName, params object[] args)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	// No hierarchy is composed: rotation and localEulerAngles are the same angles.
	public class Transform : Component {
		public Transform parent;
		public Vector3 position, localEulerAngles;

		public Quaternion rotation {
			get => new Quaternion { eulerAngles = localEulerAngles };
			set => localEulerAngles = value.eulerAngles;
		}

		public void LookAt (Vector3 target)
		{
			float x = target.x - position.x, y = target.y - position.y, z = target.z - position.z;
			localEulerAngles = new Vector3 (-MathF.Atan2 (y, MathF.Sqrt (x * x + z * z)) * 180 / MathF.PI, MathF.Atan2 (x, z) * 180 / MathF.PI, 0);
		}
	}

	public class Animation : Component {
		public string clip;

		public void Play (string name) { clip = name; }
	}

	// A box of one unit around its object's position.
	public class Collider : Component {
	}

	// Looks straight along +z, one world unit a pixel.
	public class Camera : Behaviour {
		/// <summary>
		/// Returns the camera of the first MainCamera-tagged object whether or not it is enabled,
		/// unlike Unity, which returns only an enabled camera.
		/// </summary>
		public static Camera main => GameObject.FindGameObjectsWithTag ("MainCamera").FirstOrDefault ()?.GetComponent<Camera> ();

		public Ray ScreenPointToRay (Vector3 point)
		{
			var p = transform.position;
			return new Ray (new Vector3 (p.x + point.x, p.y + point.y, p.z), new Vector3 (0, 0, 1));
		}
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			float nearest = float.PositiveInfinity;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			foreach (var o in GameObject.scene) {
				if (o.GetComponent<Collider> () == null)
					continue;
				float[] centre = { o.transform.position.x, o.transform.position.y, o.transform.position.z };
				float enter = 0, leave = nearest;
				for (int i = 0; i < 3; i++) {
					float a = (centre [i] - 0.5f - origin [i]) / direction [i], b = (centre [i] + 0.5f - origin [i]) / direction [i];
					enter = Math.Max (enter, Math.Min (a, b));
					leave = Math.Min (leave, Math.Max (a, b));
				}
				if (enter <= leave && enter < nearest) {
					nearest = enter;
					hit.transform = o.transform;
				}
			}
			return hit.transform != null;
		}
	}

	// The host reports each frame's presses and releases; PlayerLoop.Run keeps the held keys and clears the rest.
	public static class Input {
		public static Vector3 mousePosition;
		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> (), keysHeld = new HashSet<KeyCode> ();
		public static bool mouseDown, mouseUp;

		public static bool GetKey (KeyCode key) => keysHeld.Contains (key);
		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);
		public static bool GetKeyUp (KeyCode key) => keysUp.Contains (key);
		public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp (int button) => button == 0 && mouseUp;
	}

	// The host loads the named level after the frame.
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel (string name) { loadedLevelName = name; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class PlayerLoop {
		public static void Run ()
		{
			Input.keysHeld.UnionWith (Input.keysDown);
			Input.keysHeld.ExceptWith (Input.keysUp);
			var behaviours = GameObject.scene.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var behaviour in behaviours.Where (b => b.enabled && !b.started)) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
			foreach (var behaviour in behaviours.Where (b => b.enabled))
				behaviour.Call ("Update");
			Input.keysDown.Clear ();
			Input.keysUp.Clear ();
			Input.mouseDown = Input.mouseUp = false;
		}
	}
}
