// Stand-in for Unity's Resources (not Unity's code). A TextAsset is read from Resources/<path>.txt beside
// the build output (null when absent, as in Unity); a Sprite or AudioClip is a blank placeholder named by
// its path, since the art and sound are not shipped; a GameObject is the prefab the start registered.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object
		{
			if (typeof(T) == typeof(GameObject)) return Engine.Prefab(path) as T;
			string key = typeof(T).Name + ":" + path;
			if (!loaded.TryGetValue(key, out Object asset))
			{
				asset = Create(typeof(T), path);
				if (asset == null) return null;
				loaded[key] = asset;
			}
			return asset as T;
		}

		static Object Create(Type type, string path)
		{
			if (type == typeof(TextAsset))
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
				return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } : null;
			}
			if (type == typeof(Sprite)) return new Sprite { name = path };
			if (type == typeof(AudioClip)) return new AudioClip { name = path };
			return null;
		}
	}
}
