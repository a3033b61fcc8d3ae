// Stand-in for the Unity engine (namespace UnityEngine): a plain stand-in with no renderer that lets
// the game's scripts run here. Only what the scripts under src/ call; the scene and its frames are run
// by SceneRunner (Engine.cs).
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Puts a copy of the object into the current scene.
		public static GameObject Instantiate(GameObject original) { return new GameObject(original.name + "(Clone)", true); }

		// Keeps the object when the next scene starts.
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object
	{
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(RectTransform));
			if (inScene) SceneRunner.objects.Add(this);
		}

		// The scene's object of that name; scenes are not shipped, so one the scene lacks is made on first use.
		public static GameObject Find(string name)
		{
			return SceneRunner.objects.Find(o => o.name == name) ?? new GameObject(name, true);
		}

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// The object's component of that type, added when the object lacks one.
		internal Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType) ?? AddComponent(type); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class AnimationState
	{
		public float speed = 1;
		public float normalizedTime;
		internal bool playing;
	}

	// Every clip lasts one second: each frame a playing state's normalizedTime moves by speed times the frame's seconds.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string clip]
		{
			get
			{
				if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public void Play(string clip) { this[clip].playing = true; }
		public void Stop(string clip) { this[clip].playing = false; }

		internal void Advance(float seconds)
		{
			foreach (AnimationState state in states.Values)
				if (state.playing) state.normalizedTime += state.speed * seconds;
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play() { Console.WriteLine("AudioSource: " + gameObject.name + " playing"); }
	}

	public class Sprite : Object { }

	public class GUISkin : Object { }

	// No art ships: each load gives a blank placeholder asset of the asked type, named by its path.
	public static class Resources
	{
		public static Object Load(string path, Type type)
		{
			Object asset = type == typeof(GameObject) ? new GameObject(path, false) : (Object)Activator.CreateInstance(type);
			asset.name = path;
			return asset;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object value) && value is int i ? i : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object value) && value is string s ? s : string.Empty; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	// Set by the frames that SceneRunner runs.
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// From min up to, but not including, max.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		// The level last asked for; the scene that asked is over.
		public static string loadedLevelName { get; private set; }

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			SceneRunner.ended = true;
			Console.WriteLine("LoadLevel " + name);
		}

		public static void Quit() { Console.WriteLine("Quit"); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	// No renderer: a rotation is only set, never read.
	public struct Quaternion
	{
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	// Hands each call on to the active social platform (GooglePlayGames.PlayGamesPlatform once activated).
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}
