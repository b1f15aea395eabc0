// Stand-in for UnityEngine.Resources and TextAsset: assets are the files of the Resources folder next
// to the program. A file ending in .prefab is a prefab, any other file a TextAsset.
// A prefab file holds one object a line: its path in the prefab, then the names of its components,
// e.g. "RunWindow/RunItems/ScoreLabel UILabel". Instantiating it builds the objects, adds the
// components and sets each public field that holds a GameObject or a component to the prefab
// object of the field's name, as Unity's serialized references would be; then Awake runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		private static string Root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static Object Load(string path)
		{
			string dir = Path.Combine(Root, Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : Asset(file);
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			return Load(path);
		}

		public static Object[] LoadAll(string path)
		{
			return Directory.GetFiles(Path.Combine(Root, path)).OrderBy(f => f).Select(Asset).ToArray();
		}

		private static Object Asset(string file)
		{
			string name = Path.GetFileNameWithoutExtension(file);
			if (file.EndsWith(".prefab"))
			{
				return new GameObject(name, File.ReadAllLines(file));
			}
			return new TextAsset { name = name, text = File.ReadAllText(file) };
		}
	}

	internal static class Prefab
	{
		internal static GameObject Build(string[] lines)
		{
			Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
			Dictionary<string, GameObject> byName = new Dictionary<string, GameObject>();
			GameObject root = null;
			foreach (string line in lines.Where(l => l.Trim().Length > 0))
			{
				string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				int slash = parts[0].LastIndexOf('/');
				GameObject go = new GameObject(parts[0].Substring(slash + 1));
				if (slash < 0)
				{
					root = go;
				}
				else
				{
					go.transform.parent = byPath[parts[0].Substring(0, slash)].transform;
				}
				byPath[parts[0]] = go;
				byName.TryAdd(go.name, go);
				foreach (string component in parts.Skip(1))
				{
					go.Attach(FindType(component));
				}
			}
			List<Component> all = byPath.Values.SelectMany(go => go.components).ToList();
			foreach (Component c in all)
			{
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!byName.TryGetValue(f.Name, out GameObject target))
					{
						continue;
					}
					if (f.FieldType == typeof(GameObject))
					{
						f.SetValue(c, target);
					}
					else if (typeof(Component).IsAssignableFrom(f.FieldType))
					{
						f.SetValue(c, target.GetComponent(f.FieldType));
					}
				}
			}
			foreach (Component c in all)
			{
				Host.Call(c, "Awake");
			}
			return root;
		}

		private static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}
	}
}
