using System;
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
	// A fresh start: no saved game, every static of the game and the engine as it is when the game starts, an empty scene.
	public static void Reset()
	{
		PlayerPrefs.DeleteAll();
		ELANManager.scheduled.Clear();
		SceneRunner.objects.Clear();
		foreach (Type type in typeof(mainSceneScript).Assembly.GetTypes().Concat(typeof(GameObject).Assembly.GetTypes()))
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
			if (!type.IsGenericTypeDefinition) type.TypeInitializer?.Invoke(null, null);
		}
	}

	public static void Load(params Type[] scripts) { SceneRunner.Load(scripts); }

	public static void Frames(int n, float seconds = 0.1f) { SceneRunner.Frames(n, seconds); }

	public static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static T Script<T>() where T : Component { return Get<T>(typeof(T).Name); }

	public static bool InScene(string name) { return SceneRunner.objects.Exists(o => o.name == name); }

	// What the game and the stand-ins print while the action runs.
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}
}
