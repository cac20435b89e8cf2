// Stands in for the Unity engine, which can't run here: only the members that src/ calls, plus a
// host side (Host) that does what Unity's player loop and scene loading do. It renders nothing and
// simulates no physics: the host reports collisions itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Networking { }

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// A destroyed object converts to false here, but == is not overloaded, so it still
		/// compares unequal to null. In Unity, == null is also true for a destroyed object.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		public static void Destroy(Object obj) { Host.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Host.Destroy(obj, t); }
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) { return Host.Copy(original, position, rotation); }
		public static T FindObjectOfType<T>() { return Host.Active().SelectMany(g => g.components.OfType<T>()).FirstOrDefault(); }
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component, new()
		{
			// The new component's Awake waits for the host's next Frame, whereas Unity's
			// AddComponent runs Awake at once on an active object.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Components of inactive children are included, whereas Unity's
		/// GetComponentsInChildren&lt;T&gt;() skips inactive objects unless asked to include them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() { return Hierarchy().SelectMany(g => g.components.OfType<T>()).ToArray(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (T c in t.gameObject.components.OfType<T>()) return c;
			return default(T);
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Hierarchy()));
		}

		/// <summary>Calls the named method, private ones too, on each component that has it.</summary>
		public void SendMessage(string methodName)
		{
			// A method that no component has is passed over silently, whereas Unity's SendMessage
			// by default logs an error when nothing receives it.
			foreach (Component c in components.ToList()) Host.Call(c, methodName);
		}

		public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// Any tag string is accepted, and an unknown one gives an empty array, whereas Unity
		/// throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal Component Clone()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the method after time seconds of scaled time, unless its object is gone.</summary>
		public void Invoke(string methodName, float time) { Host.invokes.Add((this, methodName, Time.time + time)); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		/// <summary>World position; parents serve lookups and active state only.</summary>
		public Vector3 position;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		private Vector3 euler;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = new Vector3(Repeat(value.x), Repeat(value.y), Repeat(value.z)); }
		}
		/// <summary>
		/// Local and world rotations are the same value here, whatever the parent, whereas Unity
		/// combines a child's local rotation with its parent's.
		/// </summary>
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public Quaternion rotation { get { return new Quaternion { eulerAngles = euler }; } set { eulerAngles = value.eulerAngles; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			// relativeTo is ignored: the angles are simply added to the Euler angles, so
			// Space.Self and Space.World turn alike. In Unity they turn about different axes once
			// the object is rotated.
			eulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		private static float Repeat(float angle) { return (angle % 360f + 360f) % 360f; }
	}

	public enum Space { World, Self }

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		/// <summary>
		/// A zero vector gives NaN components here, whereas Unity's normalized gives the zero
		/// vector.
		/// </summary>
		public Vector3 normalized { get { return this * (1f / (float)Math.Sqrt(Dot(this, this))); } }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation kept as its Euler angles, applied in Unity's order: z, then x, then y.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = Math.PI / 180, x = q.eulerAngles.x * r, y = q.eulerAngles.y * r, z = q.eulerAngles.z * r;
			double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z);
			double y2 = y1 * Math.Cos(x) - v.z * Math.Sin(x), z2 = y1 * Math.Sin(x) + v.z * Math.Cos(x);
			return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
		}
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		internal static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>Scaled seconds since the host started.</summary>
		public static float time;
		/// <summary>
		/// A fixed step of timeScale over FrameRate, rather than measured frame time as in Unity.
		/// At 60 frames a second and timeScale 0.3, it is 0.005 seconds.
		/// </summary>
		public static float deltaTime { get { return timeScale / Host.FrameRate; } }
	}

	/// <summary>The screen size in pixels, set by the host.</summary>
	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>What the host set for this frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		internal static bool mouseDown;
		internal static KeyCode? keyDown, keyUp;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
		public static bool GetKeyUp(KeyCode key) { return keyUp == key; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static int loadedLevel;
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		/// <summary>
		/// The index counts levels in the order the host registered them, whereas Unity counts
		/// scenes in the build settings. An index past the list throws.
		/// </summary>
		public static void LoadLevel(int index) { Host.pendingLevel = Host.levelNames[index]; }
		public static void Quit() { Host.quit = true; }
	}

	/// <summary>Kept in memory; the host clears it with DeleteAll.</summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Host.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		/// <summary>A perspective ray from the camera; the screen centre gives its forward.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float h = 2 * (float)Math.Tan(fieldOfView * Math.PI / 360);
			Vector3 local = new Vector3((pos.x / Screen.width - 0.5f) * h * Screen.width / Screen.height, (pos.y / Screen.height - 0.5f) * h, 1f);
			return new Ray { origin = transform.position, direction = (transform.rotation * local).normalized };
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>Tests the ray against the enabled sphere colliders of active objects; the nearest is hit.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default(RaycastHit);
			foreach (SphereCollider c in Host.Active().SelectMany(g => g.components.OfType<SphereCollider>()).Where(c => c.enabled))
			{
				Vector3 oc = ray.origin - c.transform.position;
				float b = Vector3.Dot(oc, ray.direction), d = b * b - Vector3.Dot(oc, oc) + c.radius * c.radius;
				if (d < 0) continue;
				float t = -b - (float)Math.Sqrt(d);
				// A ray that starts inside a sphere still hits it on the far side here, whereas
				// Unity's Raycast does not report colliders the ray starts inside.
				if (t < 0) t = -b + (float)Math.Sqrt(d);
				if (t >= 0 && t <= maxDistance && (hit.collider == null || t < hit.distance))
					hit = new RaycastHit { collider = c, distance = t };
			}
			return hit.collider != null;
		}
	}

	public class Collider : Behaviour { }

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
	}

	/// <summary>What the host hands to OnCollisionEnter, naming the object hit.</summary>
	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject hit) { gameObject = hit; }
	}

	/// <summary>Records the forces it was given; nothing moves.</summary>
	public class Rigidbody : Component
	{
		public bool freezeRotation;
		public Vector3 force, relativeForce;
		public void AddForce(Vector3 f) { force += f; }
		public void AddRelativeForce(Vector3 f) { relativeForce += f; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }
	public class Material : Object { }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		/// <summary>The inset moved by the position times the screen size.</summary>
		public Rect GetScreenRect()
		{
			// The transform's scale plays no part here, whereas Unity's GUITexture also adds its
			// scale times the screen size.
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public int fontSize;
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>();
		private float playingUntil;

		public bool isPlaying { get { return Host.realTime < playingUntil; } }
		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
			playingUntil = Math.Max(playingUntil, Host.realTime + clip.length);
		}
	}

	/// <summary>Records what was played.</summary>
	public class Animation : Behaviour
	{
		public List<string> played = new List<string>();
		public void Play(string animation) { played.Add(animation); }
	}

	/// <summary>Records the triggers it was given.</summary>
	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();
		public void SetTrigger(string name) { triggers.Add(name); }
	}

	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	/// <summary>
	/// The host side: what Unity's player loop and scene loading do. Each Frame is one frame at
	/// FrameRate frames a second (60 unless set); the input set before it holds for that frame only.
	/// Scenes are not files: a builder registered under a level's name makes that level's objects.
	/// </summary>
	public static class Host
	{
		public static float FrameRate = 60f;
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> levelNames = new List<string>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		private static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
		private static readonly List<Touch> touches = new List<Touch>();
		internal static string pendingLevel;
		private static int frameCount;

		internal static float realTime { get { return frameCount / FrameRate; } }

		/// <summary>Clears the engine: objects, levels, time, input and PlayerPrefs.</summary>
		public static void Reset()
		{
			objects.Clear(); levelNames.Clear(); builders.Clear(); invokes.Clear(); destroys.Clear();
			pendingLevel = null; quit = false; frameCount = 0;
			Time.timeScale = 1f; Time.time = 0; FrameRate = 60f;
			Screen.width = 1280; Screen.height = 720;
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
			PlayerPrefs.DeleteAll();
			ClearInput();
		}

		public static void RegisterLevel(string name, Action build)
		{
			builders[name] = build;
			levelNames.Add(name);
		}

		/// <summary>Adds a touch for the next frame; one that begins is also a mouse press there.</summary>
		public static void Touch(Vector2 position, TouchPhase phase, Vector2 delta = default(Vector2))
		{
			touches.Add(new Touch { position = position, phase = phase, deltaPosition = delta });
			Input.touches = touches.ToArray();
			Input.mousePosition = position;
			Input.mouseDown |= phase == TouchPhase.Began;
		}

		public static void KeyDown(KeyCode key) { Input.keyDown = key; }
		public static void KeyUp(KeyCode key) { Input.keyUp = key; }

		/// <summary>A finger down on one frame and lifted on the next.</summary>
		public static void Tap(Vector2 position)
		{
			Touch(position, TouchPhase.Began);
			Frame();
			Touch(position, TouchPhase.Ended);
			Frame();
		}

		/// <summary>A key down on one frame and up on the next.</summary>
		public static void Press(KeyCode key)
		{
			KeyDown(key);
			Frame();
			KeyUp(key);
			Frame();
		}

		public static void Frames(float seconds)
		{
			for (int i = 0; i < seconds * FrameRate; i++) Frame();
		}

		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			foreach (Component c in Live().Where(c => !c.awoken).ToList())
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			foreach (Component c in Live().Where(c => !c.started).ToList())
			{
				if (!Running(c)) continue;
				c.started = true;
				Call(c, "Start");
			}
			List<Component> running = Live().Where(c => c.started).ToList();
			// FixedUpdate runs once a frame while time runs, whereas Unity runs it zero or more
			// times a frame at a fixed time step.
			if (Time.timeScale > 0)
				foreach (Component c in running.Where(Running).ToList()) Call(c, "FixedUpdate");
			foreach (Component c in running.Where(Running).ToList()) Call(c, "Update");
			RunDue();
			Camera cam = Camera.main;
			if (cam)
				foreach (Component c in cam.gameObject.components.Where(Running).ToList()) Call(c, "OnRenderImage", new RenderTexture(), new RenderTexture());
			if (pendingLevel != null) LoadPending();
			ClearInput();
		}

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy).ToList(); }
		private static IEnumerable<Component> Live() { return Active().SelectMany(g => g.components); }
		private static bool Enabled(Component c) { return !(c is Behaviour) || ((Behaviour)c).enabled; }
		private static bool Running(Component c) { return c && Enabled(c) && c.gameObject.activeInHierarchy; }

		private static void RunDue()
		{
			while (true)
			{
				var due = invokes.Where(v => v.due <= Time.time).OrderBy(v => v.due).FirstOrDefault();
				if (due.target == null) break;
				invokes.Remove(due);
				if (due.target) Call(due.target, due.method);
			}
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				Kill(d.obj);
			}
		}

		private static void LoadPending()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in objects.ToList()) Kill(g);
			invokes.Clear();
			destroys.Clear();
			Application.loadedLevelName = name;
			Application.loadedLevel = levelNames.IndexOf(name);
			builders[name]();
		}

		private static void ClearInput()
		{
			touches.Clear();
			Input.touches = new Touch[0];
			Input.mouseDown = false;
			Input.keyDown = Input.keyUp = null;
		}

		internal static void Destroy(Object obj, float delay) { destroys.Add((obj, Time.time + delay)); }

		private static void Kill(Object obj)
		{
			GameObject g = obj as GameObject;
			if (g == null)
			{
				obj.destroyed = true;
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			foreach (GameObject h in g.Hierarchy().ToList())
			{
				h.destroyed = true;
				h.components.ForEach(c => c.destroyed = true);
				objects.Remove(h);
			}
			g.transform.parent = null;
		}

		/// <summary>An active copy with its components and their field values.</summary>
		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Children are not copied, and fields that refer to the original's own objects still
			// point to them. Unity's Instantiate copies the whole hierarchy and remaps references
			// inside it.
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}

		/// <summary>Calls the named method, whatever its access, when the component's class has it.</summary>
		internal static void Call(Component c, string method, params object[] args)
		{
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
				if (m == null) continue;
				try { m.Invoke(c, args); }
				catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
				return;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
