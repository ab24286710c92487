// A plain stand-in for the Unity engine, which can't run here: the members that the game's scripts
// call, plus StandInHost.RunSeconds for the host side (example, tests) to run frames.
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

		public static implicit operator bool(Object o) { return o != null; }

		public static T FindObjectOfType<T>() where T : Object { return GameObject.Active().OfType<T>().FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag;
		public bool activeSelf { get; private set; } = true;

		internal static IEnumerable<Component> Active() { return all.Where(g => g.activeSelf).SelectMany(g => g.components); }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		/// <summary>
		/// Deactivating calls no OnDisable in this stub, unlike Unity, which calls it on each
		/// enabled script.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (value)
				foreach (var b in components.OfType<MonoBehaviour>().ToList())
					b.Enable();
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			if (activeSelf)
				(c as MonoBehaviour)?.Enable();
			return c;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		internal void Enable()
		{
			if (!awoken) {
				awoken = true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		internal void Call(string method, params object[] args)
		{
			GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length)?.Invoke(this, args);
		}

		public void Invoke(string methodName, float time) { StandInHost.After(time, () => Call(methodName)); }

		/// <summary>
		/// Coroutines here keep running after their object is deactivated, unlike Unity, which
		/// stops them.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				StandInHost.After((routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
		}
	}

	public class Transform : Component
	{
		public Vector3 position, forward;
		public Quaternion rotation;
		public Transform parent;
		public Transform root { get { return parent ? parent.root : this; } }
		/// <summary>
		/// Sets only forward and leaves rotation as it is, unlike Unity, which turns the rotation.
		/// </summary>
		public void LookAt(Transform target) { forward = (target.position - position).normalized; }
	}

	public class Collider : Component { }

	public class Collision { public Vector3 relativeVelocity; }

	public struct Quaternion { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return new Vector3(x / m, y / m, z / m); } }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() { return $"({x:F2}, {y:F2}, {z:F2})"; }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 0.02 s per frame, scaled; Unity's frame time varies.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string identifier = "com.example.shooter";
		public static event Action quitting;
		public static void Quit() { quitting?.Invoke(); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>
	/// Values stay in memory and are lost when the process ends, unlike Unity, which saves them to
	/// disk.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return ints.GetValueOrDefault(key, defaultValue); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	// The host's side: frames of 1/50 s of game time.
	public static class StandInHost
	{
		internal static List<(double due, Action run)> pending = new List<(double, Action)>();
		static double now;
		internal static Action nextLoad;

		internal static void After(float seconds, Action run) { pending.Add((now + seconds, run)); }

		/// <summary>
		/// Calls Update on no script, unlike Unity, which calls it every frame; only Start, Invoke
		/// and coroutine steps run here.
		/// </summary>
		public static void RunSeconds(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 50); i++) {
				var load = nextLoad;
				nextLoad = null;
				load?.Invoke();
				foreach (var b in GameObject.Active().OfType<MonoBehaviour>().Where(b => !b.started).ToList()) {
					b.started = true;
					b.Call("Start");
				}
				if (Time.timeScale == 0)
					continue;
				now += 0.02 * Time.timeScale;
				foreach (var p in pending.Where(p => p.due <= now + 1e-6).ToList())
					if (pending.Remove(p))
						p.run();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text; }

	public class Button : MonoBehaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		// The scenes in build order; the host sets them.
		public static string[] sceneNames = new string[0];
		public static event Action<Scene> sceneLoaded;
		static Scene active;

		public static Scene GetActiveScene() { return active; }

		public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneNames.ElementAtOrDefault(sceneBuildIndex) ?? "#" + sceneBuildIndex); }

		public static void LoadScene(string sceneName)
		{
			int index = Array.IndexOf(sceneNames, sceneName);
			if (index < 0) {
				Debug.Log("Scene '" + sceneName + "' is not in the build");
				return;
			}
			GameObject.all.Clear();
			StandInHost.pending.Clear();
			active = new Scene { name = sceneName, buildIndex = index };
			sceneLoaded?.Invoke(active);
		}

		/// <summary>
		/// Returns nothing, unlike Unity, which returns an AsyncOperation; the load runs at the
		/// start of the next frame of RunSeconds.
		/// </summary>
		public static void LoadSceneAsync(int sceneBuildIndex) { StandInHost.nextLoad = () => LoadScene(sceneBuildIndex); }

		public static void LoadSceneAsync(string sceneName) { StandInHost.nextLoad = () => LoadScene(sceneName); }
	}
}
