// Stand-in for the Unity 4 engine (UnityEngine), which can't be had here and is not rebuilt: the members
// that the game's scripts, the start and the tests call. Nothing is drawn or played: what a player would
// see and hear is printed by Engine, the running part, in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			Vector3 v = axis * (float)(Math.Sin(half) / axis.magnitude);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		// Turns about z, then x, then y, each in degrees.
		public static Quaternion Euler(Vector3 euler)
		{
			return AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, new Vector3(1, 0, 0)) * AngleAxis(euler.z, Vector3.forward);
		}

		// Faces forward with no roll.
		public static Quaternion LookRotation(Vector3 forward)
		{
			float yaw = (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Asin(forward.y / forward.magnitude) * 180 / Math.PI);
			return Euler(new Vector3(pitch, yaw, 0));
		}

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) {}

		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf
	{
		public static float Clamp01(float value) { return Math.Max(0, Math.Min(1, value)); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		// The int form leaves out max; the float form takes both ends.
		public static int Range(int min, int max) { return min < max ? random.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		/// <summary>
		/// Always one fixed step of 1/60 here. In Unity, deltaTime is the measured length of the
		/// last frame.
		/// </summary>
		public static float deltaTime { get { return Engine.step; } }
		public static float time { get { return Engine.frame * Engine.step; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Kept in memory, a missing key reading 0; Load and Save keep them in a file, "key=value" a line.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static string file;

		public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }

		public static void Load(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] pair = line.Split('=');
				if (pair.Length == 2) ints[pair[0].Trim()] = int.Parse(pair[1]);
			}
		}

		/// <summary>
		/// Writes only to the path that Load was given, and does nothing if Load was never called.
		/// Unity's PlayerPrefs has no Load, and its Save writes to the platform's own preference
		/// store.
		/// </summary>
		public static void Save()
		{
			if (file != null) File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }
	}

	public static class Input
	{
		public static bool GetKey(string name) { return Engine.keys.Contains(name); }
		public static bool GetKeyDown(string name) { return Engine.keys.Contains(name) && !Engine.lastKeys.Contains(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message.ToString()); }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		// The nearest sphere collider that the ray enters within distance; one that holds the start is passed over.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 ray = direction * (1 / direction.magnitude);
			foreach (Collider collider in Engine.Live<Collider>())
			{
				Vector3 to = collider.transform.position - origin;
				float along = Vector3.Dot(to, ray);
				float square = collider.radius * collider.radius;
				float aside = Vector3.Dot(to, to) - along * along;
				if (Vector3.Dot(to, to) <= square || aside > square) continue;
				float enter = along - (float)Math.Sqrt(square - aside);
				if (enter < 0 || enter > distance || (hitInfo.transform != null && enter >= hitInfo.distance)) continue;
				hitInfo.transform = collider.transform;
				hitInfo.distance = enter;
			}
			return hitInfo.transform != null;
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a GameObject can be copied here. Its components are shallow memberwise copies, and
		/// the copy gets no children. Unity's Instantiate also takes a component and clones the
		/// whole hierarchy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position, rotation);
		}

		/// <summary>
		/// Only a GameObject is accepted here: a component throws InvalidCastException. Unity
		/// destroys just that component.
		/// </summary>
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

		public override string ToString() { return GetType().Name; }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Added(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Light light { get { return gameObject.GetComponent<Light>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(System.Collections.IEnumerator routine) { Engine.StartCoroutine(this, routine); }
	}

	// A child keeps its world position when parented, then moves and turns with its parent.
	public class Transform : Component
	{
		Transform up;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Transform parent
		{
			get { return up; }
			set { Vector3 p = position; Quaternion r = rotation; up = value; position = p; rotation = r; }
		}

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
	}

	// A sphere round the object's position.
	public class Collider : Component
	{
		/// <summary>
		/// Every collider here is a sphere of this radius. Unity's Collider base class has no
		/// radius; the shape comes from subclasses such as SphereCollider or BoxCollider.
		/// </summary>
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
		public float farClipPlane = 1000;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0.02f);

		// Within half the field of view of the camera's forward, and nearer than its far clip plane.
		internal bool Sees(Vector3 point)
		{
			Vector3 to = point - transform.position;
			float distance = to.magnitude;
			return distance < farClipPlane && Vector3.Dot(transform.rotation * Vector3.forward, to) >= distance * Math.Cos(fieldOfView * Math.PI / 360);
		}

		public override string ToString() { return string.Format("Camera fov {0:F2} far {1:F1} background {2}", fieldOfView, farClipPlane, backgroundColor); }
	}

	public class Light : Component
	{
		public Color color = new Color(1, 1, 1);
		public float intensity = 1;

		public override string ToString() { return "Light " + color; }
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		/// <summary>
		/// A renderer counts as visible here when it is enabled and its object's position lies
		/// within a round cone of any live camera. Unity tests the renderer's bounds against each
		/// camera's rectangular frustum.
		/// </summary>
		public bool isVisible { get { return enabled && Engine.Live<Camera>().Any(c => c.Sees(transform.position)); } }

		public override string ToString() { return (enabled ? "Renderer on " : "Renderer off ") + material.color; }
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Engine.Print(name + " plays"); }
		public void Stop() { isPlaying = false; Engine.Print(name + " stops"); }

		public override string ToString() { return string.Format("AudioSource {0} volume {1:F2}", isPlaying ? "playing" : "stopped", volume); }
	}

	public class TextMesh : Component
	{
		string shown = "";

		public string text
		{
			get { return shown; }
			set { if (value != shown) Engine.Print(name + " shows \"" + value + "\""); shown = value; }
		}

		public override string ToString() { return "TextMesh \"" + shown + "\""; }
	}

	public class Mesh
	{
		Vector3[] points = new Vector3[0];

		public Vector3[] vertices { get { return (Vector3[])points.Clone(); } set { points = (Vector3[])value.Clone(); } }

		// Nothing is lit here.
		public void RecalculateNormals() {}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;

		public override string ToString() { return "MeshFilter first vertex " + mesh.vertices.FirstOrDefault(); }
	}
}
