// Stand-in for the Unity engine's static services: Time, Input, Application, ScreenCapture, Screen,
// Debug, Random and GUI. The host (the example or a test) sets the frame's time and released keys.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale { get; set; } = 1f;
		// Set by the host each frame, already scaled by timeScale.
		public static float deltaTime { get; set; }
	}

	public enum KeyCode { Escape, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6 }

	public static class Input
	{
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

		// Stand-in only: the keys released in the coming frame (none clears them).
		public static void SetKeysUp(params KeyCode[] keys)
		{
			released.Clear();
			released.UnionWith(keys);
		}

		public static bool GetKeyUp(KeyCode key) => released.Contains(key);
	}

	public static class Application
	{
		// No scene files exist: a load is logged and recorded, and ends inside the call.
		public static int loadedLevel { get; set; }
		public static string loadedLevelName { get; set; } = "";
		public static bool isLoadingLevel => false;
		public static string dataPath => Directory.GetCurrentDirectory() + "/Assets";

		public static void LoadLevel(int index)
		{
			Debug.Log("LoadLevel " + index);
			loadedLevel = index;
		}

		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			loadedLevelName = name;
		}

		public static void CaptureScreenshot(string filename) =>
			File.WriteAllBytes(filename, ScreenCapture.CaptureScreenshotAsTexture().EncodeToPNG());
	}

	public static class ScreenCapture
	{
		public static Texture2D CaptureScreenshotAsTexture() => new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
	}

	public static class Screen
	{
		public static int width { get; set; } = 320;
		public static int height { get; set; } = 240;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class GUI
	{
		// No renderer: a label is written to the console.
		public static void Label(Rect position, string text) => Debug.Log("GUI.Label: " + text);
	}
}
