using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in statics: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game's scenes through the engine part in stubs/, each test from a fresh game.
static class Game
{
	// Every static of the game and the engine as it is when the game starts.
	static readonly Dictionary<FieldInfo, object> start = typeof(mainSceneScript).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes())
		.Where(type => !type.IsGenericTypeDefinition)
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(field => !field.IsLiteral && !field.IsInitOnly)
		.ToDictionary(field => field, field => field.GetValue(null));

	// A fresh start: no saved game, the statics as they are when the game starts, an empty scene.
	public static void Reset()
	{
		PlayerPrefs.DeleteAll();
		// Start values hold references, not copies: a restored list would keep earlier tests'
		// items, so these two are emptied by hand.
		ELANManager.scheduled.Clear();
		SceneRunner.objects.Clear();
		// Read-only and constant fields are left out of the start values, so only fields that can
		// be assigned are put back.
		foreach (var field in start) field.Key.SetValue(null, field.Value);
	}

	public static void Load(params Type[] scripts) { SceneRunner.Load(scripts); }

	public static void Frames(int n, float seconds = 0.1f) { SceneRunner.Frames(n, seconds); }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static T Script<T>() where T : Component { return Get<T>(typeof(T).Name); }

	// Calls a public method of the scene's script, as its button or dialog does.
	public static void Call(Type script, string method, params object[] arguments)
	{
		// The scene object has to carry the script's type name; a method that is not public, or is
		// misspelt, gives null and the call throws.
		script.GetMethod(method).Invoke(GameObject.Find(script.Name).GetComponent<MonoBehaviour>(), arguments);
	}

	public static bool InScene(string name) { return SceneRunner.objects.Exists(o => o.name == name); }

	// Where the object stands on the screen.
	public static (float, float) At(string name) { Vector3 p = GameObject.Find(name).transform.localPosition; return (p.x, p.y); }

	// The name of the dialog put into the scene last, if any.
	public static string Dialog() { return SceneRunner.objects.LastOrDefault(o => o.name.StartsWith("dialogs/"))?.name; }

	public static string Sprite(string image) { return Get<UnityEngine.UI.Image>(image).sprite?.name; }

	// What the game and the stand-ins print while the action runs.
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The console is given back even when the action throws.
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}
}
