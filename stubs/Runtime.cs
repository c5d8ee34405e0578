// Stand-in for the Unity engine's time, input, screen, application, log, saved prefs, JSON, text assets and web loads; not the engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static int captureFramerate;
		// A frame lasts 0.02 s, or 1 / captureFramerate while that is above 0.
		public static float deltaTime { get { return captureFramerate > 0 ? 1f / captureFramerate : 0.02f; } }
		public static int frameCount;
		internal static void Reset() { time = 0; captureFramerate = 0; frameCount = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static Touch[] pending = new Touch[0];
		static Touch[] current = new Touch[0];
		internal static HashSet<string> keys = new HashSet<string>();

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static bool GetKey(string name) { return keys.Contains(name); }

		internal static void NextFrame() { current = pending; pending = new Touch[0]; }
		internal static void Reset() { pending = new Touch[0]; current = new Touch[0]; keys.Clear(); }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 1136;
		public static float dpi = 326;
		public static int sleepTimeout = -2;
		internal static void Reset() { width = 640; height = 1136; dpi = 326; sleepTimeout = -2; }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;
		internal static bool QuitCalled;
		internal static List<string> OpenedUrls = new List<string>();
		/// <summary>
		/// Only records the call; Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { QuitCalled = true; }
		/// <summary>
		/// Only records the URL; Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { OpenedUrls.Add(url); }
		internal static void Reset() { platform = RuntimePlatform.LinuxPlayer; targetFrameRate = -1; QuitCalled = false; OpenedUrls.Clear(); }
	}

	public static class Debug
	{
		internal static List<string> Lines = new List<string>();
		internal static bool Paused;

		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message)
		{
			string line = "Error: " + message;
			Engine.Errors.Add(line);
			Write(line);
		}
		/// <summary>
		/// Draws nothing; in Unity the ray shows in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void Break() { Paused = true; }

		static void Write(string line)
		{
			Lines.Add(line);
			Console.WriteLine(line);
		}

		internal static void Reset() { Lines.Clear(); Paused = false; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.json"; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Path)) : new Dictionary<string, string>();
				return values;
			}
		}

		static void Save() { File.WriteAllText(Path, JsonSerializer.Serialize(Values)); }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; Save(); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		internal static void Reset() { values = null; }
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { FieldsOnly } }
		};

		// Like the engine: public (or [SerializeField]) fields only, no properties.
		static void FieldsOnly(JsonTypeInfo info)
		{
			if (info.Kind != JsonTypeInfoKind.Object) return;
			for (int i = info.Properties.Count - 1; i >= 0; i--)
				if (!(info.Properties[i].AttributeProvider is System.Reflection.FieldInfo)) info.Properties.RemoveAt(i);
		}

		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
	}

	public class TextAsset : Object
	{
		readonly string content;
		public TextAsset() : this("") { }
		public TextAsset(string text) { this.content = text; }
		public string text { get { return this.content; } }
	}

	// A GET on a background task (http and file URLs).
	public class WWW : IHostWait, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		byte[] data = new byte[0];
		string failure;

		public WWW(string url)
		{
			this.task = Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("file://")) { this.data = File.ReadAllBytes(new Uri(url).LocalPath); return; }
					HttpResponseMessage response = await client.GetAsync(url);
					if (!response.IsSuccessStatusCode) this.failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					else this.data = await response.Content.ReadAsByteArrayAsync();
				}
				catch (Exception e) { this.failure = e.Message; }
			});
		}

		public bool isDone { get { return this.task.IsCompleted; } }
		bool IHostWait.IsDone { get { return this.isDone; } }
		public string error { get { return this.isDone ? this.failure : null; } }
		public byte[] bytes { get { return this.isDone ? this.data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(this.bytes); } }

		// Reads the width and height from the PNG header.
		public void LoadImageIntoTexture(Texture2D tex)
		{
			byte[] b = this.bytes;
			if (b.Length < 24) return;
			// Only sets the size; the bytes are never decoded into pixels, unlike Unity.
			tex.Resize((b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19], (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23]);
		}

		public void Dispose() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public class AsyncOperation { }

	public static class SceneManager
	{
		internal static string Loaded;

		public static void LoadScene(string sceneName)
		{
			Action builder = StandIn.Host.SceneBuilder(sceneName);
			if (builder == null)
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in Engine.Objects.ToArray()) Engine.DestroyNow(go);
			Engine.Coroutines.Clear();
			Engine.PendingDestroys.Clear();
			Loaded = sceneName;
			builder();
		}

		/// <summary>
		/// Loads before returning; in Unity the scene loads over later frames.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
		internal static void Reset() { Loaded = null; }
	}
}
