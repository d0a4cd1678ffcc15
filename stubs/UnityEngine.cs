// A plain stand-in of the Unity 4 engine, with only the members that src/ and the host in example/ call.
// It renders, plays and loads nothing: what a player would see or hear prints one line. Engine runs Unity's loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.keptOnLoad = true;
		}
	}

	public class GameObject : Object
	{
		public string name;
		public bool activeSelf { get; private set; }
		internal bool keptOnLoad;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public Transform transform { get; private set; }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// A '/' path from a root object; like Unity, it finds active objects only.
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			GameObject found = Engine.roots.Find(root => root.name == names[0]);
			for (int i = 1; found != null && i < names.Length; i++)
			{
				Transform child = found.transform.FindChild(names[i]);
				found = child == null ? null : child.gameObject;
			}
			return found != null && found.activeInHierarchy ? found : null;
		}

		// Calls the method on every script of this object, with the value where the method takes one.
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Call(behaviour, methodName, value);
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Calls the method, private ones too, once that much game time has passed.
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform == null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
				parentTransform = value;
				if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
			}
		}

		// A direct child by name; unlike GameObject.Find, inactive ones too.
		public Transform FindChild(string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public class Animation : Behaviour
	{
		public void Play(string animation)
		{
			Console.WriteLine(gameObject.name + ": animation " + animation + " plays");
		}

		public void Stop()
		{
			Console.WriteLine(gameObject.name + ": animation stops");
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine(gameObject.name + ": audio plays");
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine(gameObject.name + ": audio stops");
		}
	}

	// Saved as key=value lines in PlayerPrefs.txt in the working folder, so that values outlive a run.
	public static class PlayerPrefs
	{
		const string FILE = "PlayerPrefs.txt";

		static Dictionary<string, int> Load()
		{
			Dictionary<string, int> values = new Dictionary<string, int>();
			if (File.Exists(FILE))
				foreach (string[] pair in File.ReadAllLines(FILE).Select(line => line.Split('=')).Where(pair => pair.Length == 2))
					values[pair[0].Trim()] = int.Parse(pair[1]);
			return values;
		}

		public static bool HasKey(string key)
		{
			return Load().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return Load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Load();
			values[key] = value;
			File.WriteAllLines(FILE, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Screen
	{
		public static int width { get { return 1080; } }
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// The host sets keyDown, mouseDown, mouseUp and mousePosition for one frame; it passes on no touches.
	public static class Input
	{
		public static KeyCode keyDown;
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;

		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index)
		{
			throw new ArgumentOutOfRangeException("index");
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 0.02f; } }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator -(Vector2 a, Vector2 b)
		{
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }
		// Read by the host, which ends the program.
		public static bool hasQuit;

		public static void LoadLevel(string name)
		{
			Engine.roots.RemoveAll(root => !root.keptOnLoad);
			loadedLevelName = name;
			Console.WriteLine("Application.LoadLevel " + name);
		}

		public static void Quit()
		{
			hasQuit = true;
			Console.WriteLine("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("Debug.Log " + message);
		}
	}

	// The activity's class is looked up by its Java name among the loaded C# types; calls go to its members by name.
	public class AndroidJavaObject : IDisposable
	{
		readonly Type type;
		readonly object instance;

		internal AndroidJavaObject(Type type, object instance)
		{
			this.type = type;
			this.instance = instance;
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			object value = type.GetField(fieldName).GetValue(null);
			return (FieldType)(object)new AndroidJavaObject(value.GetType(), value);
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			return (ReturnType)type.GetMethod(methodName).Invoke(instance, args);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
			: base(AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(className)).First(type => type != null), null)
		{
		}
	}

	// Unity's loop: Awake on every script of the scene, then Start, then frames.
	public static class Engine
	{
		public static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		// A new run of the game: no objects, no pending calls, game time 0.
		public static void Reset()
		{
			roots.Clear();
			invokes.Clear();
			Time.time = 0;
			Application.hasQuit = false;
		}

		public static void StartScene()
		{
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
				Call(behaviour, "Awake", null);
			foreach (MonoBehaviour behaviour in behaviours)
				Call(behaviour, "Start", null);
		}

		// Update on the scripts of active objects, the due Invoke calls of scripts still in the scene, then time advances and the frame's input ends.
		public static void Frame()
		{
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Call(behaviour, "Update", null);
			foreach (var invoke in invokes.ToList())
				if (invoke.time <= Time.time && invokes.Remove(invoke) && behaviours.Contains(invoke.behaviour))
					Call(invoke.behaviour, invoke.method, null);
			Time.time += Time.deltaTime;
			Input.keyDown = KeyCode.None;
			Input.mouseDown = Input.mouseUp = false;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject root in roots)
				Collect(root.transform, found);
			return found;
		}

		static void Collect(Transform transform, List<MonoBehaviour> found)
		{
			found.AddRange(transform.gameObject.components.OfType<MonoBehaviour>());
			foreach (Transform child in transform)
				Collect(child, found);
		}

		// Calls a script's method by name, private ones too; what it throws is logged and the frame goes on, as in Unity.
		// False where the script has no such method.
		internal static bool Call(MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try
			{
				method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(behaviour.GetType().Name + "." + methodName + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}
