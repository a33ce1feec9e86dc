// Stand-in for the Unity player loop (not Unity's code). The start and the tests register the scenes and
// prefabs that Unity would load from its asset files, then drive the game one frame at a time:
// Awake when an object comes alive, Start once before the first Update, Update every frame, the music
// clock of every playing AudioSource, and scene loads at the end of the frame. A script exception is
// logged as Unity does and kept in Exceptions; the frame goes on.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Action<GameObject>> prefabBuilders = new Dictionary<string, Action<GameObject>>();
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static List<GameObject> objects = new List<GameObject>();
		static string requestedScene;

		public static readonly List<Exception> Exceptions = new List<Exception>();

		public static IReadOnlyList<GameObject> Objects => objects;

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			prefabBuilders[path] = build;
		}

		// Drops the current scene's objects, builds the named scene and brings its objects alive.
		public static void LoadScene(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) throw new ArgumentException("No scene registered as " + name);
			requestedScene = null;
			objects = new List<GameObject>();
			build();
			foreach (GameObject gameObject in objects.ToArray()) Wake(gameObject);
		}

		// One frame: the keys pressed for it, Start of new behaviours, Update of every live one, the
		// music clock, then a scene load asked for during the frame.
		public static void Frame(params KeyCode[] keys)
		{
			Time.deltaTime = 1f / 60f;
			Input.Press(keys);
			GameObject[] live = objects.ToArray();
			foreach (MonoBehaviour behaviour in Behaviours(live))
			{
				if (behaviour.started) continue;
				behaviour.started = true;
				Run(Of(behaviour).Start);
			}
			foreach (MonoBehaviour behaviour in Behaviours(live))
			{
				if (behaviour.started) Run(Of(behaviour).Update);
			}
			foreach (GameObject gameObject in objects)
			{
				foreach (Component component in gameObject.components)
				{
					if (component is AudioSource source && source.isPlaying) source.time += Time.deltaTime * source.pitch;
				}
			}
			if (requestedScene != null) LoadScene(requestedScene);
		}

		internal static void RequestScene(string name)
		{
			requestedScene = name;
		}

		internal static void Add(GameObject gameObject)
		{
			objects.Add(gameObject);
		}

		internal static GameObject Find(string name)
		{
			foreach (GameObject gameObject in objects)
			{
				if (gameObject.activeSelf && gameObject.name == name) return gameObject;
			}
			return null;
		}

		internal static GameObject Prefab(string path)
		{
			if (prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
			if (!prefabBuilders.TryGetValue(path, out Action<GameObject> build)) return null;
			prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
			build(prefab);
			prefabs[path] = prefab;
			return prefab;
		}

		internal static void Wake(GameObject gameObject)
		{
			gameObject.awake = true;
			foreach (Component component in gameObject.components.ToArray()) Wake(component);
		}

		internal static void Wake(Component component)
		{
			if (component is MonoBehaviour behaviour) Run(Of(behaviour).Awake);
			if (component is AudioSource source && source.playOnAwake && source.clip != null) source.Play();
		}

		internal static void Report(Exception exception)
		{
			Exceptions.Add(exception);
			Debug.Log(exception);
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject[] live)
		{
			foreach (GameObject gameObject in live)
			{
				if (!gameObject.activeSelf) continue;
				foreach (Component component in gameObject.components.ToArray())
				{
					if (component is MonoBehaviour behaviour && gameObject.activeSelf) yield return behaviour;
				}
			}
		}

		static void Run(Action message)
		{
			if (message == null) return;
			try
			{
				message();
			}
			catch (Exception exception)
			{
				Report(exception);
			}
		}

		static Messages Of(MonoBehaviour behaviour)
		{
			return behaviour.messages ?? (behaviour.messages = new Messages(behaviour));
		}
	}

	// Unity finds a behaviour's messages by name, whatever their access.
	sealed class Messages
	{
		public readonly Action Awake, Start, Update;

		public Messages(MonoBehaviour behaviour)
		{
			Awake = Bind(behaviour, "Awake");
			Start = Bind(behaviour, "Start");
			Update = Bind(behaviour, "Update");
		}

		static Action Bind(MonoBehaviour behaviour, string name)
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method == null ? null : (Action)Delegate.CreateDelegate(typeof(Action), behaviour, method);
		}
	}
}
