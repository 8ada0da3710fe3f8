// The engine stand-in's running part: a scene of live objects, frames at a fixed step of game time, coroutines,
// level loads through the builders that the start registers, and trigger contacts. What a player would see and
// hear is printed, a line each with the game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float step = 1f / 60;
		public static int frame;
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static HashSet<string> keys = new HashSet<string>();
		internal static HashSet<string> lastKeys = new HashSet<string>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static int levelToLoad = -1;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float due;
		}

		static List<Routine> routines = new List<Routine>();
		static List<Component> unawake = new List<Component>();
		static bool building;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		public static void Print(string line) { Console.WriteLine("{0,7:F2}  {1}", Time.time, line); }

		public static IEnumerable<T> Live<T>() { return objects.SelectMany(o => o.components.OfType<T>()).ToList(); }

		// A fresh scene, time, input and prefs.
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) Remove(o);
			frame = 0;
			levelToLoad = -1;
			keys.Clear();
			lastKeys.Clear();
			doomed.Clear();
			touching.Clear();
			PlayerPrefs.DeleteAll();
		}

		// An object kept out of the scene, for Instantiate to copy.
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		// Start for the behaviours new since the last frame, Update, the coroutines whose wait is over, trigger
		// contacts; then the objects destroyed in the frame go, and a level asked for is loaded.
		public static void Frame()
		{
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => b.started)) Send(behaviour, "Update");
			foreach (Routine routine in routines.ToList()) if (routines.Contains(routine) && Time.time >= routine.due) Advance(routine);
			Contacts();
			foreach (GameObject o in doomed) Remove(o);
			doomed.Clear();
			if (levelToLoad >= 0) Load();
			lastKeys = new HashSet<string>(keys);
			frame++;
		}

		internal static void Added(Component component)
		{
			if (!objects.Contains(component.gameObject)) return;
			if (building) unawake.Add(component);
			else Awake(component);
		}

		static void Awake(Component component)
		{
			AudioSource audio = component as AudioSource;
			if (audio != null && audio.playOnAwake) audio.Play();
			Send(component, "Awake");
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			Print("Instantiate " + copy.name + " at " + position);
			building = true;
			foreach (Component component in original.components.Skip(1))
			{
				Component twin = component.Copy();
				twin.gameObject = copy;
				copy.components.Add(twin);
				Added(twin);
			}
			Wake();
			return copy;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		// Runs to the next yield: null waits for the next frame, WaitForSeconds for that much game time.
		static void Advance(Routine routine)
		{
			if (!routine.body.MoveNext()) { routines.Remove(routine); return; }
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = Time.time + (wait != null ? wait.seconds - 0.0001f : step / 2);
		}

		static void Send(Component component, string message, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null) return;
			IEnumerator routine = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null) as IEnumerator;
			if (routine != null) StartCoroutine((MonoBehaviour)component, routine);
		}

		static void Remove(GameObject o)
		{
			if (!objects.Remove(o)) return;
			foreach (Component component in o.components)
			{
				Send(component, "OnDestroy");
				routines.RemoveAll(r => r.owner == component);
			}
		}

		// Every object but those kept by DontDestroyOnLoad, with their children, goes; then the level's builder runs,
		// and its components wake once all are built.
		static void Load()
		{
			int index = levelToLoad;
			levelToLoad = -1;
			Print("LoadLevel " + index);
			foreach (GameObject o in objects.ToList())
			{
				Transform root = o.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Remove(o);
			}
			building = true;
			levels[index]();
			Wake();
		}

		static void Wake()
		{
			building = false;
			List<Component> waking = unawake.ToList();
			unawake.Clear();
			foreach (Component component in waking) Awake(component);
		}

		// Two colliders, one a trigger, that begin to overlap send OnTriggerEnter to both objects' behaviours.
		static void Contacts()
		{
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			List<Collider> colliders = Live<Collider>().ToList();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, "OnTriggerEnter", b);
					foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(behaviour, "OnTriggerEnter", a);
				}
			}
			touching = now;
		}
	}
}
