// Stand-in for the Unity engine, which can't be had here: only the members that the game's scripts,
// the example host and the tests call. It draws nothing and has no scene files: the host builds each
// scene's objects and runs their frames with SendMessage, as the engine calls Start, Update and OnGUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// A destroyed GameObject leaves the scene, so Find and FindObjectsOfType no longer return it.
		public static void Destroy (Object obj) {
			GameObject.scene.Remove (obj as GameObject);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// The objects of the current scene that are active in the hierarchy, and their components.
		public static T[] FindObjectsOfType<T> () where T : Object {
			return GameObject.scene.Where (go => go.activeInHierarchy).SelectMany (go => go.components.Prepend<Object> (go)).OfType<T> ().ToArray ();
		}
	}

	public sealed class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }
		public bool CompareTag (string tag) { return this.tag == tag; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { name = name, gameObject = this };
			components.Add (component);
			return component;
		}

		// As the engine does, only an object of the current scene that is active in the hierarchy.
		public static GameObject Find (string name) {
			return scene.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		// Calls the method, public or private, on each component that has it; its exception comes out as it is.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ())
				component.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		internal void Call (string methodName, object value) {
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class Collider : Component {
	}

	public class MonoBehaviour : Component {
		public static void print (object message) { Debug.Log (message); }

		// Calls the method at once: the stand-in does not wait.
		public void Invoke (string methodName, float time) { Call (methodName, null); }
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Moves along the object's own axes, as the engine's default Space.Self does.
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// Degrees about each axis, applied in the engine's order: Z, then X, then Y.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float x, float y, float z, float degrees) {
			double half = degrees * Math.PI / 360;
			float sin = (float)Math.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// v + 2w(u x v) + 2u x (u x v), with u the quaternion's vector part.
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3 (
				v.x + q.w * tx + q.y * tz - q.z * ty,
				v.y + q.w * ty + q.z * tx - q.x * tz,
				v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }
	}

	public class Camera {
		public static readonly Camera main = new Camera ();
		public float aspect = 16f / 9f;
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class UnityException : Exception {
		public UnityException (string message) : base (message) { }
	}

	public static class Application {
		public static string loadedLevelName { get; private set; }

		// The objects of the current scene are destroyed; the host builds those of the new one.
		public static void LoadLevel (string name) {
			GameObject.scene.Clear ();
			loadedLevelName = name;
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, a line a key: name, type and value, escaped.
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object> ();
					foreach (string line in File.Exists (FileName) ? File.ReadAllLines (FileName) : new string[0]) {
						string[] part = line.Split ('\t').Select (Uri.UnescapeDataString).ToArray ();
						prefs[part[0]] = part[1] == "int" ? int.Parse (part[2], CultureInfo.InvariantCulture)
							: part[1] == "float" ? float.Parse (part[2], CultureInfo.InvariantCulture) : (object)part[2];
					}
				}
				return prefs;
			}
		}

		static T Get<T> (string key, T defaultValue) {
			return Prefs.TryGetValue (key, out object value) && value is T stored ? stored : defaultValue;
		}

		static void Set (string key, object value) {
			Prefs[key] = value;
			File.WriteAllLines (FileName, prefs.Select (pref => string.Join ("\t", Uri.EscapeDataString (pref.Key),
				pref.Value is int ? "int" : pref.Value is float ? "float" : "string",
				Uri.EscapeDataString (Convert.ToString (pref.Value, CultureInfo.InvariantCulture)))));
		}

		public static bool HasKey (string key) { return Prefs.ContainsKey (key); }
		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { Set (key, value); }
		public static void SetFloat (string key, float value) { Set (key, value); }
		public static void SetString (string key, string value) { Set (key, value); }

		public static void DeleteAll () {
			Prefs.Clear ();
			File.WriteAllText (FileName, "");
		}
	}
}
