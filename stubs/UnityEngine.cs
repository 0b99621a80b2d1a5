// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.EventSystems): only the members that src/ and example/ call, following the engine
// rules in shared/design.md. Engine is the part that the example drives: scenes, frames and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Only a null test here; Unity's Object also counts destroyed objects as false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) { Engine.Run(routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName)); }
		public void Invoke(string methodName, float time) { Engine.Run(Later(methodName, time)); }
		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class GameObject : Object
	{
		public readonly Transform transform;
		public bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { set { SetActive(value); } }
		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Wake();
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == transform).ToList())
				child.SetActiveRecursively(state);
			SetActive(state);
		}
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}
		public void SendMessage(string methodName, params object[] args)
		{
			// Every component is tried, Transform included, and a name that no component has is
			// skipped silently; Unity calls only script methods and by default logs an error when
			// there is no receiver.
			foreach (Component c in components.ToList())
				Engine.Call(c, methodName, args);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;
		public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
		public override string ToString() { return string.Format("RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a); }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// Fixed at 1/30 s per frame times timeScale, where Unity measures each real frame.
		/// </summary>
		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only and cleared by Engine.Reset; Unity saves PlayerPrefs to disk between
		/// sessions.
		/// </summary>
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Fixed at LinuxPlayer here, where Unity reports the platform actually running, so Android
		/// and iPhone checks are never true.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static int loadedLevel { get { return Array.IndexOf(Engine.buildOrder, Engine.scene); } }
		public static void LoadLevel(string name) { Engine.pending = name; }
		/// <summary>
		/// Only logged here; Unity hands the URL to the system.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("open URL " + url); }
		public static void Quit()
		{
			Debug.Log("quit");
			Engine.quit = true;
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		/// <summary>
		/// Empty here; Unity sets the device's spinner style.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { Debug.Log("spinner"); }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches { get { return Engine.touches; } }
		public static int touchCount { get { return Engine.touches.Length; } }
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public class AudioClip : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class AudioSource : Behaviour
	{
		public void Play() { Debug.Log("sound " + name + ": play"); }
		public void Pause() { Debug.Log("sound " + name + ": pause"); }
		public void Stop() { Debug.Log("sound " + name + ": stop"); }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Debug.Log("sound " + name + ": one shot " + clip.name); }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector2 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char c in name) hash = hash * 31 + c;
			return hash;
		}
		public void SetBool(int id, bool value) { bools[id] = value; }
		public bool GetBool(int id) { return bools.TryGetValue(id, out bool value) && value; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { Debug.Log("gizmo sphere " + color + " " + center + " " + radius); }
	}

	/// <summary>The engine's own loop, which the example drives.</summary>
	public static class Engine
	{
		public const float frameTime = 1f / 30;
		public static string[] buildOrder = new string[0];
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static string scene, pending;
		public static bool quit;
		public static KeyCode? key;
		public static Touch[] touches = new Touch[0];
		static double now;
		static bool building;
		static readonly List<Routine> routines = new List<Routine>();

		class Routine
		{
			public IEnumerator body;
			public double due;
		}

		public static void Reset()
		{
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f;
			quit = false;
			pending = null;
		}

		/// <summary>Replaces the scene with the named one, as a load does at the end of a frame.</summary>
		static void Load(string name)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.Log("scene " + name + " is missing");
				return;
			}
			objects.Clear();
			routines.Clear();
			scene = name;
			building = true;
			scenes[name]();
			building = false;
			Wake();
		}

		/// <summary>Awake for each component of an active object that has not had it yet.</summary>
		internal static void Wake()
		{
			if (building) return;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>
		/// No Unity counterpart: each frame runs pending Starts, then Update, then the due
		/// coroutines that existed when the frame began, then drops input and performs any
		/// requested scene load.
		/// </summary>
		public static void Frame()
		{
			List<Routine> waiting = routines.ToList();
			now += Time.deltaTime;
			StartAll();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started))
				Call(b, "Update");
			// The 1e-4 slack keeps float drift in the summed frame times from pushing a due wait
			// one frame late.
			foreach (Routine r in waiting.Where(r => now >= r.due - 1e-4 && routines.Contains(r)))
				Step(r);
			key = null;
			touches = new Touch[0];
			if (pending != null && !quit)
			{
				string name = pending;
				pending = null;
				Load(name);
				StartAll();
			}
		}

		static void StartAll()
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
		}

		internal static void Run(IEnumerator body)
		{
			Routine r = new Routine { body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (r.body.MoveNext())
				r.due = now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			else
				routines.Remove(r);
		}

		/// <summary>Calls the named method, whatever its access, if the target has one taking these arguments.</summary>
		internal static object Call(object target, string methodName, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
			try
			{
				return m == null ? null : m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
				return null;
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Action onClick;
	}

	public class Toggle : Behaviour
	{
		bool on;
		public Action<bool> onValueChanged;
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (onValueChanged != null) onValueChanged(value);
			}
		}
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { buildIndex = Application.loadedLevel }; }
		public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
		public static void LoadScene(int sceneBuildIndex) { Engine.pending = Engine.buildOrder[sceneBuildIndex]; }
		public static void LoadSceneAsync(string sceneName) { Engine.pending = sceneName; }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current = new EventSystem();
		public GameObject currentSelectedGameObject;
	}
}
