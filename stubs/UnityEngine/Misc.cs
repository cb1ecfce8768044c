// Part of a plain stand-in for the Unity engine: Time, Debug, PlayerPrefs, Application, Screen, SystemInfo and Input.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}

	// The frame clock; the frame loop advances it.
	public static class Time
	{
		internal static double s_Time;
		internal static double s_UnscaledTime;
		static float s_DeltaTime;
		static float s_UnscaledDeltaTime;
		static float s_TimeScale = 1f;
		static int s_FrameCount;

		public static float deltaTime { get { return s_DeltaTime; } }
		public static int frameCount { get { return s_FrameCount; } }

		internal static void BeginFrame(float dt)
		{
			s_FrameCount++;
			s_UnscaledDeltaTime = dt;
			s_DeltaTime = dt * s_TimeScale;
			s_Time += s_DeltaTime;
			s_UnscaledTime += dt;
		}

		internal static void Reset()
		{
			s_Time = 0;
			s_UnscaledTime = 0;
			s_DeltaTime = 0f;
			s_UnscaledDeltaTime = 0f;
			s_TimeScale = 1f;
			s_FrameCount = 0;
		}
	}

	// Log lines on the console; errors and warnings are marked.
	public static class Debug
	{
		// Off, as in the shipped game.
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message)
		{
			Console.Out.WriteLine(Text(message));
		}

		public static void LogWarning(object message)
		{
			Console.Out.WriteLine("[Warning] " + Text(message));
		}

		public static void LogError(object message)
		{
			Console.Out.WriteLine("[Error] " + Text(message));
		}

		// Lines are drawn only in the editor: nothing to do.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}

	// Saved settings: in memory, written to a JSON file on Save.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
		static bool s_Loaded;
		static string s_FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");

		// The file that Save writes and a start reads; the host may point it elsewhere.
		public static string FilePath
		{
			get { return s_FilePath; }
			set
			{
				s_FilePath = value;
				s_Loaded = false;
			}
		}

		static void EnsureLoaded()
		{
			if (s_Loaded)
			{
				return;
			}
			s_Loaded = true;
			s_Values.Clear();
			if (!File.Exists(s_FilePath))
			{
				return;
			}
			try
			{
				JObject j = JObject.Parse(File.ReadAllText(s_FilePath));
				foreach (var kv in j)
				{
					JObject e = kv.Value as JObject;
					if (e == null)
					{
						continue;
					}
					string type = (string)e["type"];
					JToken v = e["value"];
					if (type == "int")
					{
						s_Values[kv.Key] = (int)v;
					}
					else if (type == "float")
					{
						s_Values[kv.Key] = (float)v;
					}
					else
					{
						s_Values[kv.Key] = (string)v ?? "";
					}
				}
			}
			catch (Exception e)
			{
				Debug.LogError("PlayerPrefs: can't read " + s_FilePath + ": " + e.Message);
			}
		}

		internal static void Reload()
		{
			s_Loaded = false;
			s_Values.Clear();
		}

		public static void SetString(string key, string value) { EnsureLoaded(); s_Values[key] = value ?? ""; }

		public static string GetString(string key) { return GetString(key, ""); }

		public static string GetString(string key, string defaultValue)
		{
			EnsureLoaded();
			return s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static bool HasKey(string key)
		{
			EnsureLoaded();
			return s_Values.ContainsKey(key);
		}

		public static void Save()
		{
			EnsureLoaded();
			JObject j = new JObject();
			foreach (var kv in s_Values)
			{
				JObject e = new JObject();
				e["type"] = kv.Value is int ? "int" : kv.Value is float ? "float" : "string";
				e["value"] = JToken.FromObject(kv.Value);
				j[kv.Key] = e;
			}
			string dir = Path.GetDirectoryName(s_FilePath);
			if (!string.IsNullOrEmpty(dir))
			{
				Directory.CreateDirectory(dir);
			}
			File.WriteAllText(s_FilePath, j.ToString());
		}
	}

	public enum SystemLanguage
	{
		English = 10,
		German = 15,
		Japanese = 22,
	}

	// The running application.
	public static class Application
	{
		// The device's language; the host may set it (English by default).
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

		// Nothing is opened: the URL is written to the console.
		public static void OpenURL(string url)
		{
			Console.Out.WriteLine("OpenURL: " + url);
		}
	}

	// The screen size in pixels.
	public static class Screen
	{
		public static int width { get; } = 1536;
		public static int height { get; } = 2048;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Stand-in Android device"; } }
	}

	// Mouse input that the host sets; a press is seen as down in the next frame only.
	public static class Input
	{
		static readonly bool[] s_Held = new bool[3];
		static readonly bool[] s_PendingDown = new bool[3];
		static readonly bool[] s_PendingUp = new bool[3];
		static readonly bool[] s_Down = new bool[3];
		static readonly bool[] s_Up = new bool[3];

		public static Vector3 mousePosition { get; set; }

		public static bool GetMouseButton(int button) { return Valid(button) && s_Held[button]; }
		public static bool GetMouseButtonDown(int button) { return Valid(button) && s_Down[button]; }

		// The host presses (true) or lets go of (false) a mouse button.
		public static void SetMouseButton(int button, bool down)
		{
			if (!Valid(button) || s_Held[button] == down)
			{
				return;
			}
			s_Held[button] = down;
			if (down)
			{
				s_PendingDown[button] = true;
			}
			else
			{
				s_PendingUp[button] = true;
			}
		}

		static bool Valid(int b)
		{
			return b >= 0 && b < 3;
		}

		internal static void BeginFrame()
		{
			for (int i = 0; i < 3; i++)
			{
				s_Down[i] = s_PendingDown[i];
				s_Up[i] = s_PendingUp[i];
				s_PendingDown[i] = false;
				s_PendingUp[i] = false;
			}
		}

		internal static void Reset()
		{
			for (int i = 0; i < 3; i++)
			{
				s_Held[i] = s_PendingDown[i] = s_PendingUp[i] = s_Down[i] = s_Up[i] = false;
			}
			mousePosition = Vector3.zero;
		}
	}
}
