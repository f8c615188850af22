// Stand-in for Unity's values, statics and plain components (UnityEngine, UnityEngine.SceneManagement):
// only the members that the game's scripts call. Nothing renders; sound and navigation are plain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Angle(Vector3 a, Vector3 b)
		{
			float m = a.magnitude * b.magnitude;
			return m == 0 ? 0 : (float)Math.Acos(Mathf.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / m, -1, 1)) * Mathf.Rad2Deg;
		}
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	// Kept as Euler angles.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI;
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Abs(float f) => Math.Abs(f);
		public static float Max(float a, float b) => Math.Max(a, b);
		public static float Sign(float f) => f < 0 ? -1 : 1;
		public static float Clamp(float v, float min, float max) => Math.Clamp(v, min, max);
		public static float Clamp01(float v) => Math.Clamp(v, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float DeltaAngle(float current, float target)
		{
			float d = ((target - current) % 360 + 360) % 360;
			return d > 180 ? d - 360 : d;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// A fixed step scaled by timeScale in this stub, unlike Unity, which measures each frame's
		/// time.
		/// </summary>
		public static float deltaTime => Engine.FIXED_STEP * timeScale;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static bool isWebPlayer => false;
		// Set by the host: the phone build says true.
		public static bool isMobilePlatform;
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-persistent");
		/// <summary>
		/// Only logs, unlike Unity, which opens the URL.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
		public static void ExternalEval(string script) => Debug.Log("Application.ExternalEval " + script);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 here, unlike Unity, which reports the actual screen or window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public struct Rect
	{
		/// <summary>
		/// Ignores its arguments in this stub, unlike Unity, which stores position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public static class GUI
	{
		// True when the host clicked that label.
		public static bool Button(Rect position, string text)
		{
			if(Engine.guiClick != text) return false;
			Engine.guiClick = null;
			return true;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white => new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		/// <summary>
		/// Always false in this stub, unlike Unity, where it is true while any camera renders it.
		/// </summary>
		public bool isVisible => false;
	}

	public class Collider : Component { }

	public struct ContactPoint { }

	public class Collision
	{
		public ContactPoint[] contacts = new ContactPoint[1];
	}

	// Moves its object straight toward the destination at its speed, unless stopped.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		/// <summary>
		/// Starts stopped, so SetDestination moves nothing until Resume, unlike Unity, where an
		/// agent heads off at once.
		/// </summary>
		bool stopped = true;
		public void SetDestination(Vector3 target) => destination = target;
		public void Stop() => stopped = true;
		public void Resume() => stopped = false;
		public void Warp(Vector3 position) => transform.position = destination = position;

		void Update()
		{
			Vector3 d = destination - transform.position;
			if(stopped || d.magnitude == 0) return;
			transform.position = transform.position + d * Math.Min(1f, speed * Time.deltaTime / d.magnitude);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
	}

	public class Sprite : Object { }

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// Reads the output's Resources/ folder.
		public static T Load<T>(string path) where T : Object
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.GetFiles(dir, Path.GetFileName(path) + ".*");
			// Gives only a TextAsset read from the first matching file, so a T that a TextAsset is
			// not gets null, unlike Unity, which loads any asset type.
			return files.Length == 0 ? null : new TextAsset { name = path, text = File.ReadAllText(files[0]) } as T;
		}
	}

	// Kept in a file under persistentDataPath.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
		static Dictionary<string, string> data => prefs ??= File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();

		internal static void reload() => prefs = null;
		public static bool HasKey(string key) => data.ContainsKey(key);
		public static string GetString(string key, string defaultValue = "") => data.TryGetValue(key, out string v) ? v : defaultValue;
		public static int GetInt(string key, int defaultValue = 0) => int.Parse(GetString(key, defaultValue.ToString()));
		public static void SetInt(string key, int value) => SetString(key, value.ToString());
		public static void SetString(string key, string value)
		{
			data[key] = value;
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		}
	}

	public static class Input
	{
		// Set by the host.
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Loaded at the end of the frame, as in Unity.
		public static void LoadScene(string sceneName) => Engine.requestScene(sceneName);
	}
}
