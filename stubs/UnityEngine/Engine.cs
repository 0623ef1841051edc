// Stand-in for the Unity engine (not rebuilt): time, input, camera, application, preferences,
// resources, sound and the 2D components, each holding what the game sets and reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime = 0.02f;
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// Set by the host: Press and Release the pointer, PressKey for one frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		private static bool button, down, up;
		private static KeyCode? key;

		public static bool GetMouseButton(int b) { return button; }
		public static bool GetMouseButtonDown(int b) { return down; }
		public static bool GetMouseButtonUp(int b) { return up; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }

		public static void Press(float x, float y)
		{
			mousePosition = new Vector3(x, y);
			button = down = true;
		}

		public static void Release()
		{
			button = false;
			up = true;
		}

		public static void PressKey(KeyCode k)
		{
			key = k;
		}

		internal static void EndFrame()
		{
			down = up = false;
			key = null;
		}

		internal static void Clear()
		{
			EndFrame();
			button = false;
		}
	}

	/// <summary>
	/// An orthographic camera: screen pixels map onto a view orthographicSize high on each side.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public int pixelWidth = 640, pixelHeight = 1136;

		public static Camera main {
			get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
		}

		private Vector3 halfSize { get { return new Vector3(orthographicSize * pixelWidth / pixelHeight, orthographicSize); } }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			return new Vector3(p.x + (v.x - 0.5f) * 2 * halfSize.x, p.y + (v.y - 0.5f) * 2 * halfSize.y, p.z + v.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / (2 * halfSize.x) + 0.5f, (w.y - p.y) / (2 * halfSize.y) + 0.5f, w.z - p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return ViewportToWorldPoint(new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z));
		}
	}

	public enum SystemLanguage { English, French }

	public static class Application
	{
		public static int levelCount = 1;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static void LoadLevelAdditive(int index)
		{
			Console.WriteLine("LoadLevelAdditive: " + index);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// Kept in memory for as long as the program runs.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object>();

		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) ? (float)v : defaultValue; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	/// <summary>
	/// Reads the Resources folder beside the program: a .wav file is an AudioClip, any other a
	/// TextAsset; a missing path gives null.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(file);
			string found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*").FirstOrDefault() : null;
			if (found == null) {
				return null;
			}
			if (found.EndsWith(".wav")) {
				byte[] wav = File.ReadAllBytes(found);
				return new AudioClip { name = path, length = BitConverter.ToInt32(wav, 40) / (float)BitConverter.ToInt32(wav, 28) };
			}
			return new TextAsset { name = path, text = File.ReadAllText(found) };
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	/// <summary>
	/// Plays from Play until Stop, or until its clip's length has passed unless it loops.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, minDistance = 1, maxDistance = 500;
		public AudioRolloffMode rolloffMode;
		private float startTime = -1;

		public bool isPlaying { get { return startTime >= 0 && clip && (loop || Time.time - startTime < clip.length); } }
		public float time { get { return isPlaying ? (Time.time - startTime) % clip.length : 0; } }

		public void Play()
		{
			startTime = Time.time;
		}

		public void Stop()
		{
			startTime = -1;
		}
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
		public int sortingOrder;
	}

	/// <summary>
	/// Keeps the parameters that are set; no animation is played.
	/// </summary>
	public class Animator : Behaviour
	{
		private Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Rigidbody2D : Component
	{
		public float mass = 1;
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUIText : Behaviour
	{
	}

	public class Coroutine
	{
	}
}
