using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Does the engine's part for the tests: builds objects, runs frames, reads the log.</summary>
static class Engine
{
	public static GameObject Object(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

	public static T Add<T>(string tag = "Untagged") where T : Component, new() => Object(typeof(T).Name, tag).AddComponent<T>();

	public static void Frame(Component component, params KeyCode[] keysUp)
	{
		Input.SetKeysUp(keysUp);
		Time.deltaTime = 0.5f * Time.timeScale;
		component.gameObject.SendMessage("Update");
		component.gameObject.SendMessage("OnGUI");
	}

	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
