// Stand-in for the Unity engine (not Unity's code): the frame loop, time, input, levels, saved
// preferences, logging and resources. Engine holds the host hooks that the example (the host's
// part) calls: AddLevel, Frame, SetAxis and PressKey.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<(GameObject target, float time)> destroys = new List<(GameObject, float)>();
		internal static List<string> levelNames = new List<string>();
		private static List<Action> levelBuilds = new List<Action>();
		internal static int pendingLevel = -1;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		/// <summary>
		/// Adds a level to the build's scene list; its index is the order added.
		/// </summary>
		public static void AddLevel(string name, Action build)
		{
			Engine.levelNames.Add(name);
			Engine.levelBuilds.Add(build);
		}
		public static void SetAxis(string name, float value)
		{
			Engine.axes[name] = value;
		}
		/// <summary>
		/// The key counts as pressed during the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			Engine.keys.Add(key);
		}
		/// <summary>
		/// One frame: pending level load, time, Awake then Start, FixedUpdate with navigation and
		/// contacts, Update, destroys, key release.
		/// </summary>
		public static void Frame(float seconds)
		{
			if (Engine.pendingLevel >= 0)
			{
				Engine.objects.Clear();
				Engine.components.Clear();
				Engine.destroys.Clear();
				Engine.touching.Clear();
				Application.loadedLevel = Engine.pendingLevel;
				Engine.pendingLevel = -1;
				Engine.levelBuilds[Application.loadedLevel]();
			}
			Time.unscaledDeltaTime = seconds;
			Time.realtimeSinceStartup += seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			for (int i = 0; i < Engine.components.Count; i++)
			{
				Component component = Engine.components[i];
				if (!component.awoken && component.gameObject.activeInHierarchy)
				{
					component.awoken = true;
					Engine.Call(component, "Awake");
				}
			}
			foreach (Behaviour behaviour in Engine.Running().Where(b => !b.started).ToList())
			{
				behaviour.started = true;
				Engine.Call(behaviour, "Start");
			}
			if (Time.deltaTime > 0f)
			{
				Engine.Send("FixedUpdate");
				Engine.Navigate();
				Engine.Contacts();
			}
			Engine.Send("Update");
			foreach ((GameObject target, float time) in Engine.destroys.Where(d => d.time <= Time.time).ToList())
			{
				Engine.destroys.Remove((target, time));
				Engine.Remove(target);
			}
			Engine.keys.Clear();
		}
		/// <summary>
		/// Enabled, awoken behaviours on objects active in the hierarchy.
		/// </summary>
		private static IEnumerable<Behaviour> Running()
		{
			return Engine.components.OfType<Behaviour>().Where(b => b.awoken && b.enabled && b.gameObject.activeInHierarchy);
		}
		private static void Send(string method)
		{
			foreach (Behaviour behaviour in Engine.Running().ToList())
			{
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Engine.Call(behaviour, method);
				}
			}
		}
		private static void Call(Component component, string method, params object[] args)
		{
			component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
		}
		/// <summary>
		/// Each enabled agent moves straight toward its destination by speed * deltaTime and stops
		/// within stoppingDistance.
		/// </summary>
		private static void Navigate()
		{
			foreach (NavMeshAgent agent in Engine.Running().OfType<NavMeshAgent>().ToList())
			{
				Vector3 way = agent.destination - agent.transform.position;
				float step = Math.Min(agent.speed * Time.deltaTime, way.magnitude - agent.stoppingDistance);
				if (step > 0f)
				{
					agent.transform.position += way * (step / way.magnitude);
				}
			}
		}
		/// <summary>
		/// Two enabled colliders on different active objects touch when their positions lie within
		/// the sum of their radii; on the frame a pair starts touching, every MonoBehaviour of each
		/// object gets OnTriggerEnter with the other's collider.
		/// </summary>
		private static void Contacts()
		{
			List<Collider> colliders = Engine.components.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					if (a.gameObject != b.gameObject && Vector3.Distance(a.transform.position, b.transform.position) <= Engine.Radius(a) + Engine.Radius(b))
					{
						now.Add((a, b));
					}
				}
			}
			foreach ((Collider a, Collider b) in now.Where(pair => !Engine.touching.Contains(pair)).ToList())
			{
				Engine.Enter(a.gameObject, b);
				Engine.Enter(b.gameObject, a);
			}
			Engine.touching = now;
		}
		private static float Radius(Collider collider)
		{
			return collider is SphereCollider sphere ? sphere.radius : 0.5f;
		}
		private static void Enter(GameObject target, Collider other)
		{
			foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
			{
				Engine.Call(behaviour, "OnTriggerEnter", other);
			}
		}
		private static void Remove(GameObject target)
		{
			foreach (Transform child in target.transform.children.ToList())
			{
				Engine.Remove(child.gameObject);
			}
			Engine.objects.Remove(target);
			Engine.components.RemoveAll(c => c.gameObject == target);
			// A destroyed object holds no components, so a script that still reaches one fails.
			target.components.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		Alpha1,
		Alpha2,
		Alpha3
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
		public static float GetAxis(string name)
		{
			return Engine.axes.GetValueOrDefault(name);
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// The level loads at the start of the next frame, so code after this call still runs.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Application.LoadLevel(Engine.levelNames.IndexOf(name));
		}
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> values = new Dictionary<string, int>();
		public static void SetInt(string key, int value)
		{
			PlayerPrefs.values[key] = value;
		}
		public static int GetInt(string key)
		{
			return PlayerPrefs.values.GetValueOrDefault(key);
		}
		public static bool HasKey(string key)
		{
			return PlayerPrefs.values.ContainsKey(key);
		}
		public static void DeleteKey(string key)
		{
			PlayerPrefs.values.Remove(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();
		public static int Range(int min, int max)
		{
			return Random.random.Next(min, max);
		}
		public static float Range(float min, float max)
		{
			return min + (float)Random.random.NextDouble() * (max - min);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The text asset in the file Resources/name.* under the working folder.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Directory.GetFiles("Resources", path + ".*").First();
			return new TextAsset { name = path, text = File.ReadAllText(file) };
		}
	}
}
