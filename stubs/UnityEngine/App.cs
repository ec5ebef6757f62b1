// Stand-in for the Unity engine (UnityEngine): time, input, screen, application, log, GUI and WWW.
// The player sets the input; what a person would see or hear of these is printed, one line each.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>50 frames a second, one fixed step each.</summary>
	public static class Time
	{
		public const float FrameTime = 0.02f;
		static int frames;
		public static float deltaTime { get { return FrameTime; } }
		public static float time { get { return frames * FrameTime; } }
		public static int frameCount { get { return frames; } }
		internal static void Advance() { frames++; }
		internal static void Reset() { frames = 0; }
	}

	public enum KeyCode { None, Backspace, Escape, S, F1, F2, F3, F4, F5, KeypadPlus, KeypadMinus }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>A key or touch that the player gives lasts one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void AddTouch(Vector2 position) { touches.Add(new Touch { fingerId = touches.Count, position = position, phase = TouchPhase.Began }); }
		internal static void EndFrame() { keysDown.Clear(); touches.Clear(); }
		internal static void Reset() { EndFrame(); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		/// <summary>The device's screen: it stays as set across starts of the player.</summary>
		public static int width = 1920, height = 1080, sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Player stand-in"; } }
	}

	public enum RuntimePlatform { WindowsPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = Path.GetTempPath();
		public static int targetFrameRate = -1;
		public static int loadedLevel;
		public static string loadedLevelName = string.Empty;
		internal static void Reset() { targetFrameRate = -1; loadedLevel = 0; loadedLevelName = string.Empty; }

		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }
		public static void Quit()
		{
			if (Engine.QuitRequested) return;
			Engine.QuitRequested = true;
			Engine.Print("Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogException(Exception e) { Log("Exception: " + e.GetType().Name + ": " + e.Message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>A label or button is printed when it shows or changes; a button returns true in the frame the player clicks its text.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		static HashSet<string> shown = new HashSet<string>(), showing = new HashSet<string>();
		static string clicked, clickNext;

		public static void Click(string text) { clickNext = text; }
		internal static void Reset() { shown.Clear(); showing.Clear(); clicked = clickNext = null; skin = new GUISkin(); }
		internal static void BeginFrame() { showing.Clear(); clicked = clickNext; clickNext = null; }
		internal static void EndFrame() { var t = shown; shown = showing; showing = t; }

		static void Show(string line)
		{
			if (!shown.Contains(line) && showing.Add(line)) Engine.Print(line);
			else showing.Add(line);
		}

		public static void Label(Rect position, string text) { Show("GUI label: " + text); }
		public static bool Button(Rect position, string text)
		{
			Show("GUI button: " + text);
			return text == clicked;
		}
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
	}

	/// <summary>These machines have no network: a request completes with an error and reaches no host.</summary>
	public class WWW
	{
		public WWW(string url, WWWForm form) { }
		public bool isDone { get { return true; } }
		public string error { get { return "Could not resolve host: no network on this machine"; } }
		public string text { get { return string.Empty; } }
		public string data { get { return text; } }
	}
}
