// A stand-in for the Unity engine, which can't be had here: only the members that the scripts in src/
// call, doing their plain work in memory, plus the few settable fields that a host (example/) feeds.
// No renderer, sound device or scene loader: textures and clips are blank named placeholders, sounds
// are counted, and scene loads are kept for the host to carry out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		// The host reads these to send Start, Update and the mouse events.
		public List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool active { get { return activeSelf; } set { activeSelf = value; } }
		public GameObject gameObject { get { return this; } }
		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }
	public class MonoBehaviour : Behaviour { }

	public enum Space { World, Self }

	public class Transform : Component
	{
		// A GUI element's place, in viewport units (0..1 across the screen).
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }

		public void Rotate(float x, float y, float z, Space relativeTo)
		{
			if (relativeTo == Space.World) rotation = Quaternion.Euler(x, y, z) * rotation;
			else Rotate(x, y, z);
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	// A rotation, with Unity's order for Euler angles: about Z, then X, then Y.
	public struct Quaternion
	{
		public float x, y, z, w;
		public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		static Quaternion Axis(int axis, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half), c = (float)Math.Cos(half);
			return new Quaternion(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, c);
		}

		public static Quaternion Euler(float x, float y, float z) { return Axis(1, y) * Axis(0, x) * Axis(2, z); }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Each angle in 0..360.
		public Vector3 eulerAngles
		{
			get
			{
				double ax = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
				double ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(double radians)
		{
			double d = radians * 180 / Math.PI % 360;
			return (float)(d < 0 ? d + 360 : d);
		}
	}

	public static class Mathf
	{
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
	}

	public class Texture2D : Object
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture2D mainTexture;
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		// The element's rectangle on screen: its position times the screen size, plus pixelInset.
		public Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			Rect r = GetScreenRect();
			return screenPosition.x >= r.x && screenPosition.x < r.x + r.width && screenPosition.y >= r.y && screenPosition.y < r.y + r.height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	// No sound device: counts the sounds it started.
	public class AudioSource : Behaviour
	{
		public int played;
		public void Play() { played++; }
		public void PlayOneShot(AudioClip clip) { played++; }
	}

	// No clips: the one played runs for clipLength seconds of the engine's clock.
	public class Animation : Behaviour
	{
		public float clipLength = 0.5f;
		string playing;
		float started;

		public void Play(string animation) { playing = animation; started = Time.time; }
		public bool IsPlaying(string animation) { return playing == animation && Time.time < started + clipLength; }
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape }

	// What the host sets for each frame.
	public static class Input
	{
		public static List<Touch> touches = new List<Touch>();
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static bool[] mouseButtons = new bool[3];
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return mouseButtons[button]; }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }
	}

	// Int values by key; with a file named, loaded from it and every change written back, key=value a line.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		// Starts from the file's values, or from none when path is null or the file doesn't exist yet.
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				int eq = line.LastIndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
		}
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		// The build's scene list, for LoadLevel(int); set by the host.
		public static string[] levels = new string[0];
		// The scene asked for, for the host to load at the end of the frame.
		public static string loadRequest;
		public static bool quitRequested;

		public static void LoadLevel(string name) { loadRequest = name; }
		public static void LoadLevel(int index) { loadRequest = levels[index]; }
		public static void Quit() { quitRequested = true; }
	}

	public static class Time
	{
		// The host sets deltaTime to its frame step times timeScale, and adds it to time.
		public static float deltaTime;
		public static float timeScale = 1;
		public static float time;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}
}
