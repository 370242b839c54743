// Stand-in for the Unity engine's static services (UnityEngine): simulated Time, Input set by the
// host, a 1280 x 720 Screen, Application with scene loading, PlayerPrefs in memory, Debug, and a GUI
// that draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double s_Time, s_RealTime;
		internal static int s_Frame;
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }

		internal static void Reset() { s_Time = 0; s_RealTime = 0; s_Frame = 0; timeScale = 1f; deltaTime = 0f; }
		internal static void Advance()
		{
			s_Frame++;
			s_RealTime += Engine.FrameTime;
			deltaTime = Engine.FrameTime * timeScale;
			s_Time += deltaTime;
		}
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The host sets one frame's input before Engine.Frame; the frame clears it after.</summary>
	public static class Input
	{
		static bool s_Down, s_Up, s_Escape;
		static Touch[] s_Touches = new Touch[0];
		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_Up; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && s_Escape; }
		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

		/// <summary>Stand-in only: one finger at a point, which also drives the mouse, as on a phone.</summary>
		public static void SetFinger(Vector2 point, TouchPhase phase)
		{
			mousePosition = point;
			s_Down = phase == TouchPhase.Began;
			s_Up = phase == TouchPhase.Ended;
			s_Touches = new[] { new Touch { phase = phase, position = point } };
		}
		/// <summary>Stand-in only: the back key for the next frame.</summary>
		public static void SetEscape() { s_Escape = true; }

		internal static void Clear()
		{
			s_Down = s_Up = s_Escape = false;
			s_Touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static bool isEditor { get { return false; } }
		/// <summary>The scene loads at the end of the frame, from the builder the host registered.</summary>
		public static void LoadLevel(string name) { Engine.s_SceneToLoad = name; }
		public static void OpenURL(string url) { Engine.Print("open " + url); }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> s_Values = new SortedDictionary<string, object>();
		public static IEnumerable<KeyValuePair<string, object>> All { get { return s_Values; } }
		public static int GetInt(string key) { return s_Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { s_Values[key] = value; }
		public static string GetString(string key, string defaultValue) { return s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return s_Values.ContainsKey(key); }
		public static void DeleteAll() { s_Values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static void DrawTexture(Rect position, Texture image) { }
		public static void BeginGroup(Rect position) { }
		public static void BeginGroup(Rect position, Texture image) { }
		public static void EndGroup() { }
		public static void Label(Rect position, string text, GUIStyle style) { }
	}
}
