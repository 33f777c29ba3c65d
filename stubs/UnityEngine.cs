// Stand-in for the Unity engine (namespace UnityEngine): only the members these scripts and the host
// call, and Engine, the host's side: scenes in build order and the frame loop. Nothing is rendered.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		public static KeyCode? key;
		public static Touch[] touches = new Touch[0];
		internal static int current = -1, pending = -1;
		internal static float time;
		static (string name, Action build)[] scenes;
		static readonly List<(MonoBehaviour owner, float due, string method)> invokes = new List<(MonoBehaviour, float, string)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>
		/// Registers the scenes in build order and loads the first at the next frame.
		/// </summary>
		public static void Boot(params (string name, Action build)[] buildOrder) {
			scenes = buildOrder;
			Clear();
			Time.timeScale = 1;
			time = 0;
			quit = false;
			current = -1;
			pending = 0;
		}

		public static void Run(float seconds) {
			for (int n = (int)MathF.Round(seconds / step); n > 0 && !quit; n--) {
				Frame();
			}
		}

		public static void Frame() {
			if (pending >= 0) {
				// Clear marks the old scene's objects destroyed without calling OnDisable or
				// OnDestroy, both of which Unity calls when a scene unloads.
				Clear();
				current = pending;
				pending = -1;
				Guard(scenes[current].build);
			}
			// deltaTime is always step times timeScale, 0.02 seconds a frame at normal speed,
			// unlike Unity, which measures each frame's real duration.
			Time.deltaTime = step * Time.timeScale;
			foreach (MonoBehaviour b in Live()) {
				if (!b.awake) Enable(b);
			}
			foreach (MonoBehaviour b in Live()) {
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			}
			// FixedUpdate runs once per frame, before Update, even when timeScale is 0; Unity runs
			// it on its own fixed clock, zero or more times a frame, and not while time is
			// stopped.
			foreach (MonoBehaviour b in Live()) {
				if (b.started) Call(b, "FixedUpdate");
			}
			foreach (MonoBehaviour b in Live()) {
				if (b.started) Call(b, "Update");
			}
			time += Time.deltaTime;
			foreach (var due in invokes.Where(i => i.due <= time).ToList()) {
				invokes.Remove(due);
				if (!due.owner.dead) Call(due.owner, due.method);
			}
			LeanTween.Tick(Time.deltaTime);
			key = null;
		}

		/// <summary>
		/// Calls a method on every script of the object, as a message or a button's onClick does.
		/// False when none has it.
		/// </summary>
		public static bool Send(GameObject target, string method, params object[] args) {
			bool found = false;
			// A method no script has just gives false here, while Unity's SendMessage by default
			// logs an error.
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray()) {
				found |= Call(b, method, args);
			}
			return found;
		}

		internal static string SceneName(int index) => scenes[index].name;
		internal static int SceneIndex(string name) => Array.FindIndex(scenes, s => s.name == name);
		internal static void Later(MonoBehaviour owner, float delay, string method) => invokes.Add((owner, time + delay, method));
		internal static void Cancel(MonoBehaviour owner, string method) => invokes.RemoveAll(i => i.owner == owner && i.method == method);

		internal static IEnumerable<MonoBehaviour> Live() {
			foreach (GameObject go in objects.ToArray()) {
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) {
					if (!b.dead && go.activeInHierarchy) yield return b;
				}
			}
		}

		internal static void Enable(MonoBehaviour b) {
			if (!b.awake) {
				b.awake = true;
				Call(b, "Awake");
			}
			Call(b, "OnEnable");
		}

		internal static bool Call(object target, string method, params object[] args) {
			var id = (target.GetType(), method, args.Length);
			if (!methods.TryGetValue(id, out MethodInfo m)) {
				methods[id] = m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			}
			if (m == null) return false;
			Guard(() => m.Invoke(target, args));
			return true;
		}

		/// <summary>
		/// An exception from the game's code is logged, as Unity does, and the game goes on.
		/// </summary>
		internal static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				Console.Error.WriteLine(e is TargetInvocationException t ? t.InnerException : e);
			}
		}

		static void Clear() {
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			invokes.Clear();
			LeanTween.Clear();
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Removal is immediate and calls no OnDisable or OnDestroy, while Unity destroys at the
		/// end of the frame and calls both.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject go) {
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				go.transform.parent = null;
				Engine.objects.Remove(go);
			} else if (obj is Component c) {
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "New Game Object", params Type[] components) {
			this.name = name;
			// Of the component types given, only RectTransform has effect; Unity adds every listed
			// component.
			transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			if (value == active) return;
			if (!value && activeInHierarchy) {
				foreach (MonoBehaviour b in Subtree().Where(b => b.awake)) Engine.Call(b, "OnDisable");
			}
			active = value;
			if (value && activeInHierarchy) {
				foreach (MonoBehaviour b in Subtree()) Engine.Enable(b);
			}
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() => Attach(new T());

		/// <summary>
		/// An undefined tag just finds nothing and gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

		T Attach<T>(T component) where T : Component {
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		List<MonoBehaviour> Subtree() => Engine.Live().Where(b => Above(b.transform)).ToList();

		bool Above(Transform t) => t != null && (t == transform || Above(t.parent));
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal bool dead => destroyed || gameObject.destroyed;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awake, started;

		public void Invoke(string methodName, float time) => Engine.Later(this, time, methodName);
		public void CancelInvoke(string methodName) => Engine.Cancel(this, methodName);
	}

	public class Transform : Component {
		/// <summary>
		/// position is stored as set and never combined with the parent's, so moving a parent
		/// leaves its children in place; in Unity position is world space derived from the parent
		/// chain, and rotation and scale are inherited too, which they are not here.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public Transform GetChild(int index) => children[index];

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float toDegrees = 180 / MathF.PI;
			eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2(d.x, d.z) * toDegrees, 0);
		}
	}

	public class RectTransform : Transform { }

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => default;
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(Dot(a - b, a - b));
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// Held as Euler angles in degrees, turned about Z, then X, then Y, as Unity does.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			Vector3 r = rotation.eulerAngles * (MathF.PI / 180), v = point;
			v = new Vector3(v.x * MathF.Cos(r.z) - v.y * MathF.Sin(r.z), v.x * MathF.Sin(r.z) + v.y * MathF.Cos(r.z), v.z);
			v = new Vector3(v.x, v.y * MathF.Cos(r.x) - v.z * MathF.Sin(r.x), v.y * MathF.Sin(r.x) + v.z * MathF.Cos(r.x));
			return new Vector3(v.x * MathF.Cos(r.y) + v.z * MathF.Sin(r.y), v.y, v.z * MathF.Cos(r.y) - v.x * MathF.Sin(r.y));
		}

		public override string ToString() => eulerAngles.ToString();
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color green => new Color(0, 1, 0);
		public static Color white => new Color(1, 1, 1);
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public static class Mathf {
		public static float Floor(float f) => MathF.Floor(f);
		/// <summary>
		/// Math.Clamp throws when min exceeds max, where Unity's Mathf.Clamp returns a value
		/// without throwing.
		/// </summary>
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Debug {
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) => Console.Error.WriteLine($"ray {start} {dir} {color}");
	}

	public enum KeyCode { Return = 13, Escape = 27 }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input {
		public static Touch[] touches => Engine.touches;
		public static bool GetKeyDown(KeyCode key) => Engine.key == key;
	}

	/// <summary>
	/// Kept in a text file in the working folder, so that values outlast a restart.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;

		/// <summary>
		/// Each SetInt rewrites the file at once; Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) {
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll() {
			Prefs.Clear();
			Save();
		}

		static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static class Application {
		public static int loadedLevel => Engine.current;

		public static void LoadLevel(int index) => SceneManager.LoadScene(index);

		public static void OpenURL(string url) => Console.WriteLine("URL opened: " + url);

		public static void Quit() => Engine.quit = true;

		/// <summary>
		/// No renderer here: writes a blank PNG of the asked size, a screen of 1280x720 times superSize.
		/// </summary>
		public static void CaptureScreenshot(string filename, int superSize) {
			int width = 1280 * superSize, height = 720 * superSize;
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 1;
			Chunk(png, "IHDR", header);
			var pixels = new MemoryStream();
			using (var zlib = new ZLibStream(pixels, CompressionLevel.Fastest)) {
				zlib.Write(new byte[((width + 7) / 8 + 1) * height]);
			}
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			File.WriteAllBytes(filename, png.ToArray());
			Console.WriteLine($"screenshot saved: {filename} ({width}x{height})");
		}

		static void Chunk(Stream png, string type, byte[] data) {
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray(), number = new byte[4];
			uint crc = ~0u;
			foreach (byte b in body) {
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320u & (0u - (crc & 1)));
			}
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			png.Write(body);
			BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			png.Write(number);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() => PlayOneShot(clip);

		public void PlayOneShot(AudioClip clip) {
			if (enabled) Console.WriteLine("sound: " + clip?.name);
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class Canvas : Behaviour { }

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled box on an active object that the ray enters within maxDistance; a box
		/// that holds the origin is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = default;
			float nearest = float.MaxValue;
			Vector3 dir = direction * (1 / MathF.Sqrt(Vector3.Dot(direction, direction)));
			foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy)) {
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !box.enabled) continue;
				// Only BoxColliders are tested, and each box is axis-aligned with the object's
				// rotation ignored, unlike Unity, which tests every collider shape in its true
				// orientation.
				Vector3 center = go.transform.position + box.center, scale = go.transform.localScale;
				float enter = float.NegativeInfinity, exit = maxDistance;
				for (int a = 0; a < 3; a++) {
					float half = MathF.Abs(box.size[a] * scale[a]) / 2, low = center[a] - half - origin[a], high = center[a] + half - origin[a];
					if (dir[a] == 0) {
						if (low > 0 || high < 0) exit = -1;
						continue;
					}
					enter = MathF.Max(enter, MathF.Min(low / dir[a], high / dir[a]));
					exit = MathF.Min(exit, MathF.Max(low / dir[a], high / dir[a]));
				}
				if (enter >= 0 && enter <= exit && enter < nearest) {
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
