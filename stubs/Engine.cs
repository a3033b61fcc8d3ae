// Stand-in for the Unity engine's own part, which the real engine does for each scene: starts a scene
// from a list of script types, links their public fields as the scene file does, runs Start, then frames.
// The example and the tests start scenes through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.SceneManagement
{
	public static class SceneRunner
	{
		// The objects of the current scene, with those kept by DontDestroyOnLoad.
		public static readonly List<GameObject> objects = new List<GameObject>();

		// A level was asked for (Application.LoadLevel): the scene is over and runs no more frames.
		internal static bool ended;

		// Starts a new scene holding these scripts, each on its own object named after it.
		public static void Load(params Type[] scripts)
		{
			objects.RemoveAll(o => !o.kept);
			ended = false;
			List<Component> started = scripts.Select(t => new GameObject(t.Name, true).AddComponent(t)).ToList();
			foreach (Component script in started)
				foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (field.GetValue(script) == null && (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType)))
					{
						GameObject linked = GameObject.Find(field.Name);
						field.SetValue(script, field.FieldType == typeof(GameObject) ? linked : linked.GetComponent(field.FieldType));
					}
			foreach (Component script in started) Call(script, "Start");
		}

		// Runs n frames of that many seconds: Update on every script, then the playing animations move.
		public static void Frames(int n, float seconds = 0.1f)
		{
			for (int i = 0; i < n && !ended; i++)
			{
				Time.deltaTime = seconds;
				Time.time += seconds;
				List<Component> components = objects.SelectMany(o => o.components).ToList();
				foreach (MonoBehaviour script in components.OfType<MonoBehaviour>()) Call(script, "Update");
				foreach (Animation animation in components.OfType<Animation>()) animation.Advance(seconds);
			}
		}

		static void Call(Component script, string method)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
			try { info?.Invoke(script, null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}
}
