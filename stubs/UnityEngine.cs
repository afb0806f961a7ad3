// Stand-in for the Unity engine (UnityEngine): only the members that src/ calls, and the engine's
// own part that the start calls (Engine: a frame, a contact, a fresh start). Nothing is drawn or
// played: sounds and the social screens are written to the log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Done at the end of the frame; null is ignored.</summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
				Engine.doomed.Add(go);
		}
		public static void DestroyImmediate(Object obj)
		{
			if (obj is GameObject go)
				Engine.Remove(go);
		}
		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).kept = true;
		}
		/// <summary>A copy with its components and their field values; its Awake runs in here.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject from = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components)
				copy.Add(c.Copy());
			copy.Wake();
			return (T)(original is GameObject ? copy : (Object)copy.transform);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public Transform transform = new Transform();
		public bool activeSelf = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}
		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
		public void SetActive(bool value)
		{
			activeSelf = value;
			Wake();
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T c = Add(new T());
			Wake();
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren<T>();
			return found;
		}
		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		/// <summary>Awake, once, for the components of an active object and its children.</summary>
		internal void Wake()
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.Where(c => !c.awoken).ToList())
			{
				c.awoken = true;
				Engine.Send(c, "Awake");
			}
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Wake();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class MonoBehaviour : Component { }

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 position
		{
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}
		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get => up;
			set
			{
				Vector3 p = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = p;
			}
		}
		public Transform root => up == null ? this : up.root;
		public int childCount => children.Count;
		public void DetachChildren()
		{
			foreach (Transform child in children.ToList())
				child.parent = null;
		}
		public void Translate(Vector3 translation)
		{
			position += translation;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		/// <summary>A force over one physics step.</summary>
		public void AddForce(float x, float y, float z)
		{
			velocity += new Vector3(x, y, z) * (Time.fixedDeltaTime / mass);
		}
		public void MovePosition(Vector3 position)
		{
			this.position = position;
		}
	}

	/// <summary>Holds the connected body at the joint's position.</summary>
	public class FixedJoint : Component
	{
		public Rigidbody connectedBody;
	}

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Component
	{
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public float maxDistance = 500;
		public AudioClip clip;
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log("sound: " + name + " plays " + clip?.name);
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Camera
	{
		public static Camera main = new Camera();
		/// <summary>Half the screen's height in world units; the screen's centre is the origin.</summary>
		public float orthographicSize = 16;
		float unit => 2 * orthographicSize / Screen.height;
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x / unit + Screen.width / 2f, p.y / unit + Screen.height / 2f, p.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2f) * unit, (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		/// <summary>The touches of this frame; the start hands them in.</summary>
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public enum TouchScreenKeyboardType { Default, NumbersAndPunctuation, NumberPad }

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public static class Application
	{
		public static int loadedLevel;
		internal static int next = -1;
		/// <summary>Done at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			next = index;
		}
	}

	public static class Resources
	{
		/// <summary>The game's art and sounds are missing: a blank placeholder named after the path.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			return new T { name = path };
		}
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) ? (int)v : defaultValue;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) ? (string)v : defaultValue;
		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>The player signs in as a local user; reports succeed only while signed in.</summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated)
				Debug.Log("social: score " + score + " on " + board);
			callback(localUser.authenticated);
		}
		public static void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			if (localUser.authenticated)
				Debug.Log("social: " + achievement + " at " + progress);
			callback(localUser.authenticated);
		}
		public static void ShowAchievementsUI() => Debug.Log("social: achievements screen");
		public static void ShowLeaderboardUI() => Debug.Log("social: leaderboards screen");
	}

	public class LocalUser
	{
		public bool authenticated;
		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
		public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y)
		{
			this.x = x; this.y = y;
		}
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 right => new Vector2(1, 0);
		public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ")";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
	}

	/// <summary>
	/// The engine's own part, which the start calls: Unity runs frames, hands in contacts and loads
	/// scenes; building a scene is the start's part.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();

		/// <summary>
		/// One frame: Start before a component's first update; with time running, FixedUpdate,
		/// bodies moved by their velocity and joints pulling their bodies; Update; the frame's
		/// Destroys; a scene load. Returns the level loaded, or -1.
		/// </summary>
		public static int Frame()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Component> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
			foreach (Component c in live.Where(c => !c.started))
			{
				c.started = true;
				Send(c, "Start");
			}
			if (Time.timeScale > 0)
			{
				live.ForEach(c => Send(c, "FixedUpdate"));
				foreach (Rigidbody body in live.OfType<Rigidbody>())
					body.position += body.velocity * Time.deltaTime;
				foreach (FixedJoint joint in live.OfType<FixedJoint>().Where(j => j.connectedBody != null))
					joint.connectedBody.position = joint.transform.position;
			}
			live.ForEach(c => Send(c, "Update"));
			doomed.ToList().ForEach(Remove);
			doomed.Clear();
			int level = Application.next;
			if (level >= 0)
			{
				Application.next = -1;
				Application.loadedLevel = level;
				objects.Where(o => !o.transform.root.gameObject.kept).ToList().ForEach(Remove);
			}
			return level;
		}

		/// <summary>A contact of two colliders: OnTriggerEnter where one is a trigger, else OnCollisionEnter.</summary>
		public static void Contact(Collider a, Collider b)
		{
			if (!a.enabled || !b.enabled)
				return;
			Vector3 va = a.GetComponent<Rigidbody>()?.velocity ?? new Vector3();
			Vector3 vb = b.GetComponent<Rigidbody>()?.velocity ?? new Vector3();
			Notify(a, b, va - vb);
			Notify(b, a, vb - va);
		}

		static void Notify(Collider self, Collider other, Vector3 relativeVelocity)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			foreach (Component c in self.gameObject.components.ToList())
				Send(c, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision { relativeVelocity = relativeVelocity });
		}

		/// <summary>A new start: no objects, no saved prefs, time at zero and running, no touches, signed out.</summary>
		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			PlayerPrefs.prefs.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Application.next = -1;
			Input.touches = new Touch[0];
			Social.localUser.authenticated = false;
		}

		internal static void Remove(GameObject o)
		{
			objects.Remove(o);
			o.transform.parent = null;
			foreach (Transform child in o.transform.children.ToList())
				Remove(child.gameObject);
		}

		/// <summary>Calls a script's message on an object still in play; its exception is logged and play goes on.</summary>
		internal static void Send(Component c, string message, params object[] args)
		{
			if (!objects.Contains(c.gameObject) || !c.gameObject.activeInHierarchy)
				return;
			MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				m?.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(c.GetType().Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
