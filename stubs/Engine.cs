// Stand-in for the parts of the Unity engine that the game's scripts and the host call; it is not Unity.
// One scene is loaded at a time as a list of objects, and SceneManager.Frame runs one frame of it, with
// Unity's behaviour where the scripts rely on it: lifecycle messages found by name, scaled time, Invoke,
// coroutines, animation clips, prefabs copied by Instantiate and PlayerPrefs kept in a file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies a prefab, component by component, into the loaded scene; the copy's Awake runs at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject template = (GameObject)original;
			GameObject copy = new GameObject(template.name) { tag = template.tag };
			copy.SetActive(template.activeSelf);
			copy.transform.position = position;
			foreach (Component part in template.components.Where(part => !(part is Transform)))
			{
				Component clone = (Component)part.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			if (copy.activeSelf) copy.SendMessage("Awake");
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform { get; }
		public GameObject gameObject => this;

		// A new object joins the loaded scene, as in Unity.
		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) SceneManager.objects.Add(this);
		}

		// A prefab: a template that is not in the scene, for Instantiate to copy.
		public static GameObject Prefab(string name) => new GameObject(name, false);

		public static GameObject FindGameObjectWithTag(string tag) =>
			SceneManager.objects.FirstOrDefault(found => found.tag == tag && found.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T part = new T { gameObject = this };
			components.Add(part);
			return part;
		}

		// Calls the method of that name, private ones too, on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) script.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string methodName, float time) => SceneManager.invokes.Add((this, methodName, Time.time + time));

		// Runs to the first yield at once; SceneManager.Frame resumes it.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) SceneManager.coroutines.Add(routine);
		}

		internal void Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		public Transform parent;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	// A frame is 0.02 s of game time, scaled by timeScale; time is the scaled seconds since start.
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => 0.02f * timeScale;
		public static float time;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Application
	{
		public static int loadedLevel => SceneManager.loadedLevel;
		public static void LoadLevel(int index) => SceneManager.LoadScene(index);
		public static void LoadLevel(string name) => SceneManager.LoadScene(name);
		public static AsyncOperation LoadLevelAsync(string name) => SceneManager.LoadSceneAsync(name);
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	// Kept in memory, read at first use from a text file of KEY=value lines that Save writes; the file is
	// named by the environment variable PLAYERPREFS_FILE, else PlayerPrefs.txt in the current folder.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, int> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void Save() => File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		public static void DeleteAll() => values = new Dictionary<string, int>();
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera();
		public float aspect;
	}

	public class Canvas : Behaviour { }

	public class Collider2D : Behaviour { }

	// Art and sound are blank placeholders: a sprite or a clip is a name.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	// No sound device here: Play does nothing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	// An event of a clip, at a time in scaled seconds after its trigger: a message to the animated object,
	// or a contact that sends OnTriggerEnter2D(contact) to the object tagged target, standing in for the
	// physics of a collider that reaches it; a contact whose collider's object is inactive is dropped.
	public class AnimationEvent
	{
		public float time;
		public string functionName;
		public Collider2D contact;
		public string target;
	}

	// SetTrigger plays the clip that the scene gave for that trigger, in place of the one playing.
	public class Animator : Behaviour
	{
		public Dictionary<string, AnimationEvent[]> clips = new Dictionary<string, AnimationEvent[]>();
		AnimationEvent[] playing;
		float startTime;
		int next;

		public void SetTrigger(string name)
		{
			if (!clips.TryGetValue(name, out AnimationEvent[] clip)) return;
			playing = clip;
			startTime = Time.time;
			next = 0;
		}

		internal void Advance()
		{
			while (playing != null && next < playing.Length && playing[next].time <= Time.time - startTime + 0.001f)
			{
				AnimationEvent fired = playing[next++];
				if (fired.contact == null) gameObject.SendMessage(fired.functionName);
				else if (fired.contact.gameObject.activeSelf) GameObject.FindGameObjectWithTag(fired.target)?.SendMessage("OnTriggerEnter2D", fired.contact);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// Stand-in for Unity's scene loading and player loop: the host adds each scene's builder in build
	// order, a load takes effect at the end of a frame, and Frame runs one frame of the loaded scene.
	public static class SceneManager
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		static int pending = -1;
		static int pendingFrames;
		static AsyncOperation pendingOperation;

		public static int loadedLevel { get; private set; } = -1;
		public static string sceneName => scenes[loadedLevel].name;
		public static int sceneCount => scenes.Count;
		public static IEnumerable<GameObject> sceneObjects => objects;

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		public static void LoadScene(int index)
		{
			pending = index;
			pendingFrames = 0;
			pendingOperation = null;
		}

		public static void LoadScene(string name) => LoadScene(scenes.FindIndex(scene => scene.name == name));

		// Done at the end of the frame after the one that asks for it.
		public static AsyncOperation LoadSceneAsync(string name)
		{
			LoadScene(name);
			pendingFrames = 1;
			return pendingOperation = new AsyncOperation();
		}

		// Input (the host's click) comes after the Start of new scripts and before Update, as in Unity.
		public static void Frame(Action input = null)
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Live<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts.Where(script => !script.started))
			{
				script.started = true;
				script.Call("Start");
			}
			input?.Invoke();
			foreach (MonoBehaviour script in scripts) script.Call("Update");
			foreach (var invoke in invokes.ToArray().Where(invoke => invoke.time <= Time.time + 0.001f))
			{
				invokes.Remove(invoke);
				invoke.target.Call(invoke.method);
			}
			foreach (Animator animator in Live<Animator>()) animator.Advance();
			foreach (IEnumerator routine in coroutines.ToArray())
				if (!(routine.Current is AsyncOperation operation && !operation.isDone) && !routine.MoveNext()) coroutines.Remove(routine);
			if (pending >= 0 && pendingFrames-- == 0) Load();
		}

		static List<T> Live<T>() where T : Behaviour =>
			objects.Where(found => found.activeInHierarchy).SelectMany(found => found.components.OfType<T>()).Where(part => part.enabled).ToList();

		static void Load()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			loadedLevel = pending;
			pending = -1;
			scenes[loadedLevel].build();
			foreach (GameObject found in objects.Where(found => found.activeInHierarchy).ToArray()) found.SendMessage("Awake");
			if (pendingOperation != null) pendingOperation.isDone = true;
		}
	}
}
