// The start: does the engine's part, and no more, so that the game's scenes can be played from typed
// commands, one a line, on standard input (see README.md).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Script names given to "load" are looked up here by full type name, so only the game's own
	/// MonoBehaviour types can be loaded.
	/// </summary>
	static readonly Assembly game = typeof(mainSceneScript).Assembly;

	static void Main()
	{
		string line;
		// ReadLine gives null at the end of input, which ends the loop; lines that are empty or
		// all spaces are skipped.
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// A failing command, such as one missing a word or with a number that does not parse,
			// prints its exception, and the next line is read as usual.
			try { Run(words); }
			catch (Exception e) { Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message); }
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "load":
				Type[] scripts = words.Skip(1).Select(name => game.GetType(name)).ToArray();
				// The index is into the list that skipped the command word, hence words[unknown +
				// 1]; a single unknown name loads nothing.
				int unknown = Array.FindIndex(scripts, t => t == null || !typeof(MonoBehaviour).IsAssignableFrom(t));
				if (unknown >= 0) Console.WriteLine("unknown script: " + words[unknown + 1]);
				else SceneRunner.Load(scripts);
				break;
			case "frames":
				// For example, "frames 5" runs five frames of 0.1 s, and "frames 5 0.5" runs five
				// of half a second each.
				SceneRunner.Frames(int.Parse(words[1]), words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : 0.1f);
				break;
			case "pref":
				// Only the third word decides: "pref xp 50" saves the int 50, while "pref key a b"
				// saves the string "a b".
				if (int.TryParse(words[2], out int value)) PlayerPrefs.SetInt(words[1], value);
				else PlayerPrefs.SetString(words[1], string.Join(" ", words.Skip(2)));
				break;
			case "slide":
				// Find and GetComponent create whatever is missing, so an unknown name gets a new
				// object with a slider rather than an error.
				GameObject.Find(words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
				break;
			case "show":
				foreach (GameObject o in SceneRunner.objects)
				{
					string[] lines = o.components.Select(Describe).Where(description => description != null).Select(description => o.name + ": " + description).ToArray();
					Console.WriteLine(lines.Length > 0 ? string.Join(Environment.NewLine, lines) : o.name);
				}
				foreach (var pref in PlayerPrefs.values) Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
				break;
			default:
				Call(words);
				break;
		}
	}

	// What a Text, Image, Button or Slider shows; null for any other component.
	static string Describe(Component component)
	{
		Vector3 p = component.transform.localPosition;
		// Only x and y are shown, printed with a dot whatever the machine's culture.
		string at = string.Format(CultureInfo.InvariantCulture, " at ({0}, {1})", p.x, p.y);
		switch (component)
		{
			case Text text: return "\"" + text.text + "\"";
			case Image image: return (image.sprite == null ? "no sprite" : image.sprite.name) + " " + image.color + at;
			case Button button: return "button " + (button.interactable ? "interactable" : "not interactable") + at;
			case Slider slider: return "slider " + slider.value.ToString(CultureInfo.InvariantCulture);
			default: return null;
		}
	}

	// Calls the method as a button's On Click or a dialog's event does, on the scene's script that has it.
	static void Call(string[] words)
	{
		foreach (MonoBehaviour script in SceneRunner.objects.SelectMany(o => o.components).OfType<MonoBehaviour>())
		{
			// Only public instance methods of the script's own class that take as many parameters
			// as there are words after the name.
			MethodInfo method = script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
				.FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
			if (method == null) continue;
			// For example, "setRotation 0.9" passes the float 0.9.
			object[] arguments = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			try { method.Invoke(script, arguments); }
			catch (TargetInvocationException e) { throw e.InnerException; }
			// Only the first script that has the method is called; objects kept by
			// DontDestroyOnLoad come before the new scene's in this search.
			return;
		}
		Console.WriteLine("unknown command or method: " + string.Join(" ", words));
	}
}
