// Plain stand-in for the Unity engine: values, components and the static services that the scripts
// call (Application, PlayerPrefs, Input, Time, Physics, GUI, Debug). Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	// Keeps the Euler angles it was made from.
	public struct Quaternion {
		Vector3 angles;

		/// <summary>
		/// Returned exactly as given: Euler(0, 0, 400) reads back (0, 0, 400), where Unity wraps
		/// each angle into 0 to 360.
		/// </summary>
		public Vector3 eulerAngles {
			get { return angles; }
		}

		public static Quaternion identity {
			get { return new Quaternion(); }
		}

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { angles = new Vector3(x, y, z) };
		}

		public static Quaternion Euler(Vector3 euler) {
			return new Quaternion { angles = euler };
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Keyframe {
		public float time, value;

		public Keyframe(float time, float value) {
			this.time = time;
			this.value = value;
		}
	}

	// Linear between its keys, and flat beyond the first and the last.
	public class AnimationCurve {
		readonly Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys) {
			this.keys = keys;
		}

		public float Evaluate(float time) {
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++) {
				if (time <= keys[i].time)
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
			}
			return keys[keys.Length - 1].value;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject camera = GameObject.Find("Main Camera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}

		// The screen is the world's x and y plane, seen along z.
		public Ray ScreenPointToRay(Vector3 position) {
			// Unlike Unity, the camera's position and projection are ignored: screen point (30,
			// 10) becomes a ray from world point (30, 10, 0).
			return new Ray(position, new Vector3(0, 0, 1));
		}
	}

	public class Collider : Component {
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider {
	}

	public class Collision {
		public GameObject gameObject { get; internal set; }
	}

	public static class Physics {
		// Hits the active, enabled collider whose object stands within half a unit of the ray on x and y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			// Ignores the ray's direction and any distance, and hits the first match in
			// Player.objects order, where Unity returns the nearest collider along the ray.
			hitInfo = new RaycastHit();
			foreach (GameObject o in Player.objects) {
				Collider collider = o.GetComponent<Collider>();
				Vector3 position = o.transform.position;
				if (collider != null && collider.enabled && o.activeInHierarchy && Math.Abs(position.x - ray.origin.x) <= 0.5f && Math.Abs(position.y - ray.origin.y) <= 0.5f) {
					hitInfo.collider = collider;
					return true;
				}
			}
			return false;
		}
	}

	public class Texture : Object {
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture {
		Color[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors) {
			if (colors.Length != pixels.Length)
				throw new ArgumentException("SetPixels needs " + pixels.Length + " colours, not " + colors.Length);
			pixels = (Color[])colors.Clone();
		}

		/// <summary>
		/// Does nothing, where Unity uploads the set pixels to the graphics card.
		/// </summary>
		public void Apply() {
		}
	}

	public struct WebCamDevice {
		public string name { get; internal set; }
	}

	// A device stand-in: one camera whose frames have the asked size.
	public class WebCamTexture : Texture {
		public static WebCamDevice[] devices {
			get { return new[] { new WebCamDevice { name = "Camera" } }; }
		}

		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) {
			name = deviceName;
			width = requestedWidth;
			height = requestedHeight;
		}

		public void Play() {
		}

		public void Stop() {
		}

		/// <summary>
		/// Returns opaque mid-grey pixels whether or not Play was called, where Unity returns the
		/// camera's latest captured frame.
		/// </summary>
		public Color[] GetPixels() {
			var frame = new Color[width * height];
			for (int i = 0; i < frame.Length; i++)
				frame[i] = new Color(0.5f, 0.5f, 0.5f, 1);
			return frame;
		}
	}

	public class Material : Object {
		public Texture mainTexture { get; set; }
	}

	public class Renderer : Component {
		Material shared;

		public bool enabled { get; set; } = true;

		public Material material {
			// Made on first use with no texture and the renderer's name, where Unity copies the
			// renderer's shared material.
			get { return shared ?? (shared = new Material { name = name }); }
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class GUITexture : Behaviour {
	}

	public class AudioClip : Object {
	}

	// Plays no sound.
	public class AudioSource : Behaviour {
		public AudioClip clip { get; set; }

		public void Play() {
		}

		public void Pause() {
		}
	}

	// Plays no animation; it keeps the parameters it is set.
	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
	}

	public static class GUI {
		// True in the frame in which the host clicked the button with this text.
		public static bool Button(Rect position, string text) {
			return Player.clickedButton == text;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Player.errors.Add(message.ToString());
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Application {
		public static string loadedLevelName {
			get { return Player.levelName; }
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Player.pendingLevel = name;
		}

		public static void Quit() {
			Player.quitRequested = true;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("[open] " + url);
		}
	}

	// Kept in memory for as long as the host runs.
	public static class PlayerPrefs {
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		static T Get<T>(string key, T missing) {
			object value;
			return values.TryGetValue(key, out value) && value is T ? (T)value : missing;
		}

		public static int GetInt(string key) {
			return Get(key, 0);
		}

		public static float GetFloat(string key) {
			return Get(key, 0f);
		}

		public static string GetString(string key) {
			return Get(key, string.Empty);
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void SetFloat(string key, float value) {
			values[key] = value;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll() {
			values.Clear();
		}
	}

	public enum KeyCode { Escape, Mouse0 }

	public static class Input {
		public static Vector3 mousePosition {
			get { return Player.mousePosition; }
		}

		// True only in the frame in which the host pressed the key.
		public static bool GetKeyDown(KeyCode key) {
			return Player.keysDown.Contains(key);
		}
	}

	public static class Time {
		public static float timeScale { get; set; } = 1;

		public static float deltaTime {
			get { return Player.deltaTime; }
		}
	}
}
