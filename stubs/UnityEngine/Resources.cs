// Stand-in for the Unity engine's Resources and TextAsset: registered prefabs, text files beside the
// program, and blank placeholders for art, sound and anything else.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; } = "";
	}

	public sealed class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance;
			GameObject prefab;
			if (Engine.prefabs.TryGetValue(path, out prefab) && prefab != null)
			{
				if (type.IsInstanceOfType(prefab))
					return prefab;
				if (typeof(Component).IsAssignableFrom(type))
					return Find(prefab, type);
			}
			string key = path + "|" + type.FullName;
			Object found;
			if (cache.TryGetValue(key, out found) && found != null)
				return found;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			// Unlike Unity, where Resources.Load returns null for a missing asset, a path with no
			// registered prefab and no text file gives a new blank placeholder here, cached per
			// path and type.
			if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file))
				found = new TextAsset { text = File.ReadAllText(file) };
			else if (type == typeof(Object) || type == typeof(GameObject))
				found = Blank(path);
			else if (typeof(Component).IsAssignableFrom(type))
				found = Blank(path).AddComponent(type);
			else
				found = (Object)Activator.CreateInstance(type, true);
			found.name = path.Substring(path.LastIndexOf('/') + 1);
			cache[key] = found;
			return found;
		}

		static Component Find(GameObject go, Type type)
		{
			foreach (Component c in go.components)
			{
				if (type.IsInstanceOfType(c))
					return c;
			}
			return null;
		}

		static GameObject Blank(string path)
		{
			GameObject go = new GameObject();
			go.assetRoot = true;
			return go;
		}
	}
}
