// Stand-in for the Unity engine: a plain scene of game objects and components with only the
// members that the scripts in src/ call. No rendering, physics engine or frame loop: the example
// and the tests play Unity's part, setting the statics and sending Start, Update and OnClick.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Takes the game object and its children out of the scene at once.
		/// </summary>
		public static void Destroy (Object _object)
		{
			GameObject tmpObject = (GameObject)_object;
			tmpObject.transform.parent = null;
			tmpObject.Leave ();
		}

		/// <summary>
		/// Copies a game object with its children and components; references among them point at
		/// the copies.
		/// </summary>
		public static Object Instantiate (Object _original)
		{
			Dictionary<Object, Object> tmpCopies = new Dictionary<Object, Object> ();
			GameObject tmpCopy = ((GameObject)_original).Copy (tmpCopies);
			foreach (Object tmpObject in tmpCopies.Values) {
				for (Type tmpType = tmpObject.GetType (); tmpType != typeof(Object); tmpType = tmpType.BaseType) {
					foreach (FieldInfo tmpField in tmpType.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object tmpValue = tmpField.GetValue (tmpObject) as Object;
						if (tmpValue != null && tmpCopies.ContainsKey (tmpValue)) {
							tmpField.SetValue (tmpObject, tmpCopies [tmpValue]);
						}
					}
				}
			}
			return tmpCopy;
		}

		internal Object Clone ()
		{
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> sScene = new List<GameObject> ();
		private List<Component> mComponents = new List<Component> ();
		private bool mActive = true;
		public Transform transform;

		public GameObject (string _name)
		{
			name = _name;
			transform = AddComponent<Transform> ();
			sScene.Add (this);
		}

		public bool activeSelf { get { return mActive; } }

		internal bool activeInHierarchy {
			get { return mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool _value)
		{
			mActive = _value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T tmpComponent = new T ();
			tmpComponent.gameObject = this;
			mComponents.Add (tmpComponent);
			return tmpComponent;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component tmpComponent in mComponents) {
				if (tmpComponent is T) {
					return (T)tmpComponent;
				}
			}
			return null;
		}

		/// <summary>
		/// The first active object of that name in the scene, or null.
		/// </summary>
		public static GameObject Find (string _name)
		{
			return sScene.Find (tmpObject => tmpObject.name == _name && tmpObject.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every component that has it.
		/// </summary>
		public void SendMessage (string _methodName)
		{
			foreach (Component tmpComponent in mComponents.ToArray ()) {
				Call (tmpComponent, _methodName);
			}
		}

		internal static void Call (object _target, string _methodName)
		{
			for (Type tmpType = _target.GetType (); tmpType != null; tmpType = tmpType.BaseType) {
				MethodInfo tmpMethod = tmpType.GetMethod (_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (tmpMethod != null) {
					tmpMethod.Invoke (_target, null);
					return;
				}
			}
		}

		internal void Leave ()
		{
			sScene.Remove (this);
			foreach (Transform tmpChild in transform.mChildren) {
				tmpChild.gameObject.Leave ();
			}
		}

		internal GameObject Copy (Dictionary<Object, Object> _copies)
		{
			GameObject tmpCopy = (GameObject)Clone ();
			_copies [this] = tmpCopy;
			sScene.Add (tmpCopy);
			tmpCopy.mComponents = new List<Component> ();
			foreach (Component tmpComponent in mComponents) {
				Component tmpNew = (Component)tmpComponent.Clone ();
				_copies [tmpComponent] = tmpNew;
				tmpCopy.mComponents.Add (tmpNew);
			}
			tmpCopy.transform = (Transform)_copies [transform];
			tmpCopy.transform.mParent = null;
			tmpCopy.transform.mChildren = new List<Transform> ();
			foreach (Transform tmpChild in transform.mChildren) {
				tmpChild.gameObject.Copy (_copies).transform.parent = tmpCopy.transform;
			}
			return tmpCopy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the method of that name at once, whatever the delay.
		/// </summary>
		public void Invoke (string _methodName, float _time)
		{
			GameObject.Call (this, _methodName);
		}
	}

	public class Transform : Component
	{
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform> ();
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return mParent; }
			set {
				if (mParent != null) {
					mParent.mChildren.Remove (this);
				}
				mParent = value;
				if (value != null) {
					value.mChildren.Add (this);
				}
			}
		}

		public int childCount { get { return mChildren.Count; } }

		public Transform GetChild (int _index)
		{
			return mChildren [_index];
		}

		public void DetachChildren ()
		{
			while (mChildren.Count > 0) {
				mChildren [0].parent = null;
			}
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2 (float _x, float _y)
		{
			x = _x;
			y = _y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static Vector2 MoveTowards (Vector2 _current, Vector2 _target, float _maxDistanceDelta)
		{
			float tmpDistance = Distance (_current, _target);
			if (tmpDistance <= _maxDistanceDelta) {
				return _target;
			}
			return Lerp (_current, _target, _maxDistanceDelta / tmpDistance);
		}

		public static float Distance (Vector2 _a, Vector2 _b)
		{
			return (float)Math.Sqrt ((_a.x - _b.x) * (_a.x - _b.x) + (_a.y - _b.y) * (_a.y - _b.y));
		}

		public static Vector2 Lerp (Vector2 _a, Vector2 _b, float _t)
		{
			return new Vector2 (Mathf.Lerp (_a.x, _b.x, _t), Mathf.Lerp (_a.y, _b.y, _t));
		}

		public static implicit operator Vector3 (Vector2 _vector)
		{
			return new Vector3 (_vector.x, _vector.y, 0);
		}

		public static implicit operator Vector2 (Vector3 _vector)
		{
			return new Vector2 (_vector.x, _vector.y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}
	}

	public static class Mathf
	{
		public static float Abs (float _value)
		{
			return Math.Abs (_value);
		}

		/// <summary>
		/// As Unity's: _t is clamped to 0..1.
		/// </summary>
		public static float Lerp (float _a, float _b, float _t)
		{
			return _a + (_b - _a) * Math.Clamp (_t, 0f, 1f);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float _r, float _g, float _b, float _a)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}
	}

	public static class Debug
	{
		public static void Log (object _message)
		{
			Console.WriteLine (_message);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int _index)
		{
			return touches [_index];
		}
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// Orthographic: the screen's centre is the camera's position, its height twice the size.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 _position)
		{
			float tmpUnit = 2 * orthographicSize / Screen.height;
			return new Vector3 (transform.position.x + (_position.x - Screen.width / 2f) * tmpUnit,
			                    transform.position.y + (_position.y - Screen.height / 2f) * tmpUnit,
			                    _position.z);
		}
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 size = new Vector2 (1, 1);
	}

	public struct RaycastHit2D
	{
		public BoxCollider2D collider;

		public static implicit operator bool (RaycastHit2D _hit)
		{
			return _hit.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// Hits the active box collider, centred on its object, that holds the origin.
		/// </summary>
		public static RaycastHit2D Raycast (Vector2 _origin, Vector2 _direction)
		{
			RaycastHit2D tmpHit = new RaycastHit2D ();
			foreach (GameObject tmpObject in GameObject.sScene) {
				BoxCollider2D tmpCollider = tmpObject.GetComponent<BoxCollider2D> ();
				if (tmpCollider != null && tmpCollider.enabled && tmpObject.activeInHierarchy
				    && Math.Abs (_origin.x - tmpObject.transform.position.x) <= tmpCollider.size.x / 2
				    && Math.Abs (_origin.y - tmpObject.transform.position.y) <= tmpCollider.size.y / 2) {
					tmpHit.collider = tmpCollider;
				}
			}
			return tmpHit;
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public Material material = new Material ();
	}

	public class Animator : Behaviour
	{
		/// <summary>The last trigger asked for.</summary>
		public string mTrigger;

		public void SetTrigger (string _name)
		{
			mTrigger = _name;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		private static Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject> ();

		/// <summary>
		/// Keeps a game object as the prefab under that path, out of the scene.
		/// </summary>
		public static void Register (string _path, GameObject _prefab)
		{
			_prefab.Leave ();
			sPrefabs [_path] = _prefab;
		}

		/// <summary>
		/// A registered prefab, else the text file of that name (extension left off) in Resources/
		/// beside the program, else null.
		/// </summary>
		public static Object Load (string _path)
		{
			if (sPrefabs.ContainsKey (_path)) {
				return sPrefabs [_path];
			}
			string[] tmpFiles = Directory.GetFiles (Path.Combine (AppContext.BaseDirectory, "Resources"), _path + ".*");
			if (tmpFiles.Length == 0) {
				return null;
			}
			TextAsset tmpAsset = new TextAsset ();
			tmpAsset.name = _path;
			tmpAsset.text = File.ReadAllText (tmpFiles [0]);
			return tmpAsset;
		}
	}

	public static class PlayerPrefs
	{
		private static Dictionary<string, string> sValues = new Dictionary<string, string> ();

		public static string GetString (string _key)
		{
			return sValues.ContainsKey (_key) ? sValues [_key] : string.Empty;
		}

		public static void SetString (string _key, string _value)
		{
			sValues [_key] = _value;
		}

		public static bool HasKey (string _key)
		{
			return sValues.ContainsKey (_key);
		}

		public static void DeleteKey (string _key)
		{
			sValues.Remove (_key);
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		/// <summary>
		/// Destroys every object of the scene, as leaving it does, and remembers the level's name.
		/// </summary>
		public static void LoadLevel (string _name)
		{
			GameObject.sScene.Clear ();
			loadedLevelName = _name;
		}
	}
}
