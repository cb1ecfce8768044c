// Part of a plain stand-in for the Unity engine: Resources.Load from JSON and text files, ScriptableObject and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	// A data asset; the game's settings classes derive from it.
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		/// <summary>
		/// Unity makes this Type overload public, but here only engine code can call it.
		/// </summary>
		internal static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject so = (ScriptableObject)Serialization.Create(type);
			so.SendLoadMessages();
			return so;
		}

		// Awake and OnEnable, as when Unity makes or loads the asset.
		internal void SendLoadMessages()
		{
			Messages.Call(this, "Awake");
			Messages.Call(this, "OnEnable");
		}
	}

	// The text of a .txt file under Resources.
	public class TextAsset : Object
	{
		string m_Text;

		internal TextAsset(string text)
		{
			m_Text = text ?? "";
		}

		public string text { get { return m_Text; } }

		public override string ToString()
		{
			return m_Text;
		}
	}

	// Loads assets from the Resources folder of the build output, as JSON and text files.
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
		static Dictionary<string, Type> s_TypesByName;

		static string RootFolder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		// The asset at the path (no extension), or null when there is no such file.
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null)
			{
				return null;
			}
			Type type = systemTypeInstance ?? typeof(Object);
			path = path.Replace('\\', '/').Trim('/');
			Object r;
			try
			{
				r = LoadTyped(path, type);
			}
			catch (Exception e)
			{
				Debug.LogError("Resources.Load(\"" + path + "\"): " + e.Message);
				return null;
			}
			return r != null && type.IsInstanceOfType(r) ? r : null;
		}

		internal static void ClearCache()
		{
			s_Cache.Clear();
		}

		static Object LoadTyped(string path, Type type)
		{
			if (type == typeof(GameObject))
			{
				return LoadPrefab(path);
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = LoadPrefab(path);
				return go != null ? go.GetComponent(type) : null;
			}
			if (type == typeof(TextAsset))
			{
				return LoadText(path);
			}
			if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(ScriptableObject))
			{
				return LoadScriptable(path, type);
			}
			if (type == typeof(Object) || type == typeof(ScriptableObject))
			{
				return LoadUntyped(path);
			}
			// Sprites, textures, materials and the like: a blank placeholder when a file is there.
			if (FindAnyFile(path) == null)
			{
				return null;
			}
			return Placeholder(path, type);
		}

		static Object LoadUntyped(string path)
		{
			string file = FindFile(path, ".json");
			if (file != null)
			{
				JObject j = JObject.Parse(File.ReadAllText(file));
				if (j["components"] != null)
				{
					return LoadPrefab(path);
				}
				if (j["$type"] != null)
				{
					Type t = FindType((string)j["$type"]);
					return t != null ? LoadScriptable(path, t) : null;
				}
				return LoadText(path);
			}
			return FindFile(path, ".txt") != null ? LoadText(path) : null;
		}

		// ---- files

		// A file with the extension, matched without regard to case as Unity does.
		static string FindFile(string path, string ext)
		{
			string full = Path.Combine(RootFolder, path + ext);
			if (File.Exists(full))
			{
				return full;
			}
			string dir = RootFolder;
			string[] parts = (path + ext).Split('/');
			for (int i = 0; i < parts.Length; i++)
			{
				if (!Directory.Exists(dir))
				{
					return null;
				}
				string next = null;
				IEnumerable<string> entries = i == parts.Length - 1 ? Directory.EnumerateFiles(dir) : Directory.EnumerateDirectories(dir);
				foreach (string e in entries)
				{
					if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase))
					{
						next = e;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				dir = next;
			}
			return dir;
		}

		static string FindAnyFile(string path)
		{
			string dir = Path.GetDirectoryName(Path.Combine(RootFolder, path));
			string stem = Path.GetFileName(path);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			foreach (string f in Directory.EnumerateFiles(dir))
			{
				if (string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase))
				{
					return f;
				}
			}
			return null;
		}

		static string AssetName(string path)
		{
			int i = path.LastIndexOf('/');
			return i >= 0 ? path.Substring(i + 1) : path;
		}

		// ---- kinds of asset

		static TextAsset LoadText(string path)
		{
			string key = "text|" + path.ToLowerInvariant();
			if (s_Cache.TryGetValue(key, out Object o))
			{
				return (TextAsset)o;
			}
			// Only .txt and .json files become text in this stub, while Unity also loads other
			// text files, such as .xml, .csv and .bytes, as a TextAsset.
			string file = FindFile(path, ".txt") ?? FindFile(path, ".json");
			if (file == null)
			{
				return null;
			}
			TextAsset t = new TextAsset(File.ReadAllText(file));
			t.name = AssetName(path);
			s_Cache[key] = t;
			return t;
		}

		static ScriptableObject LoadScriptable(string path, Type type)
		{
			string key = "so|" + path.ToLowerInvariant();
			if (s_Cache.TryGetValue(key, out Object o))
			{
				return o as ScriptableObject;
			}
			string file = FindFile(path, ".json");
			if (file == null)
			{
				return null;
			}
			JObject j = JObject.Parse(File.ReadAllText(file));
			if (j["$type"] != null)
			{
				Type named = FindType((string)j["$type"]);
				if (named != null && type.IsAssignableFrom(named))
				{
					type = named;
				}
			}
			if (type.IsAbstract)
			{
				return null;
			}
			ScriptableObject so = (ScriptableObject)Serialization.Create(type);
			so.name = AssetName(path);
			s_Cache[key] = so;
			try
			{
				Serialization.Fill(so, j, ResolveAsset, 0);
			}
			catch
			{
				s_Cache.Remove(key);
				throw;
			}
			so.SendLoadMessages();
			return so;
		}

		// A blank object of the type named after the path; one per type and name.
		internal static Object Placeholder(string name, Type type)
		{
			if (type.IsAbstract || type == typeof(Object))
			{
				return null;
			}
			string key = "ph|" + type.FullName + "|" + name;
			if (s_Cache.TryGetValue(key, out Object o))
			{
				return o;
			}
			Object p = (Object)Activator.CreateInstance(type, true);
			p.name = AssetName(name);
			s_Cache[key] = p;
			return p;
		}

		// A string in JSON for a field of an engine object type.
		static Object ResolveAsset(string s, Type type)
		{
			if (string.IsNullOrEmpty(s))
			{
				return null;
			}
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type == typeof(TextAsset) || typeof(ScriptableObject).IsAssignableFrom(type) || type == typeof(Object))
			{
				Object r = Load(s, type);
				if (r == null)
				{
					Debug.LogWarning("Resources: no asset '" + s + "' of type " + type.Name + ".");
				}
				return r;
			}
			return Placeholder(s, type);
		}

		// ---- prefabs

		static GameObject LoadPrefab(string path)
		{
			string key = "prefab|" + path.ToLowerInvariant();
			if (s_Cache.TryGetValue(key, out Object o))
			{
				return o as GameObject;
			}
			string file = FindFile(path, ".json");
			if (file == null)
			{
				return null;
			}
			JObject j = JObject.Parse(File.ReadAllText(file));
			var fills = new List<(Component c, JObject fields)>();
			GameObject root;
			EngineLoop.s_CreatingAssets++;
			try
			{
				root = Build(j, null, fills);
			}
			finally
			{
				EngineLoop.s_CreatingAssets--;
			}
			s_Cache[key] = root;
			Func<string, Type, Object> resolve = (s, t) => ResolveInPrefab(root, s, t);
			try
			{
				foreach (var f in fills)
				{
					Serialization.Fill(f.c, f.fields, resolve, 0);
				}
			}
			catch
			{
				s_Cache.Remove(key);
				throw;
			}
			return root;
		}

		static GameObject Build(JObject j, Transform parent, List<(Component, JObject)> fills)
		{
			GameObject go = new GameObject((string)j["name"] ?? "GameObject");
			if (j["active"] != null)
			{
				go.m_ActiveSelf = (bool)j["active"];
			}
			JToken layer = j["layer"];
			if (layer != null)
			{
				go.layer = layer.Type == JTokenType.String ? LayerMask.NameToLayer((string)layer) : (int)layer;
			}
			if (j["tag"] != null)
			{
				go.tag = (string)j["tag"];
			}
			if (parent != null)
			{
				go.m_Transform.m_Parent = parent;
				parent.m_Children.Add(go.m_Transform);
			}
			if (j["components"] is JArray comps)
			{
				foreach (JToken ct in comps)
				{
					string tn = (string)ct["type"];
					Type t = FindType(tn);
					if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract)
					{
						Debug.LogError("Prefab '" + go.name + "': the component type '" + tn + "' is missing.");
						continue;
					}
					Component c;
					if (t == typeof(RectTransform))
					{
						c = go.MakeRectTransform();
					}
					else if (t == typeof(Transform))
					{
						c = go.m_Transform;
					}
					else
					{
						c = (Component)Activator.CreateInstance(t, true);
						go.AttachComponent(c);
					}
					if (ct["fields"] is JObject fields)
					{
						fills.Add((c, fields));
					}
				}
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				AddRequired(go, c.GetType());
			}
			Transform tr = go.m_Transform;
			tr.m_LocalPosition = ReadVector(j["localPosition"], tr.m_LocalPosition);
			if (j["localEulerAngles"] != null)
			{
				tr.m_LocalRotation = Quaternion.Euler(ReadVector(j["localEulerAngles"], Vector3.zero));
			}
			tr.m_LocalScale = ReadVector(j["localScale"], tr.m_LocalScale);
			if (j["children"] is JArray children)
			{
				foreach (JToken ch in children)
				{
					Build((JObject)ch, go.m_Transform, fills);
				}
			}
			return go;
		}

		static void AddRequired(GameObject go, Type type)
		{
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				// Only m_Type0 is read in this stub, while Unity's RequireComponent can name up to
				// three types and each of them is required.
				foreach (Type need in new Type[] { rc.m_Type0 })
				{
					if (need == null || go.GetComponent(need) != null)
					{
						continue;
					}
					if (need == typeof(RectTransform))
					{
						go.MakeRectTransform();
					}
					else if (!need.IsAbstract)
					{
						go.AttachComponent((Component)Activator.CreateInstance(need, true));
						AddRequired(go, need);
					}
				}
			}
		}

		static Vector3 ReadVector(JToken t, Vector3 fallback)
		{
			if (!(t is JObject o))
			{
				return fallback;
			}
			return new Vector3(o["x"] != null ? (float)o["x"] : fallback.x, o["y"] != null ? (float)o["y"] : fallback.y, o["z"] != null ? (float)o["z"] : fallback.z);
		}

		// In a prefab's fields a string names an object of the prefab ("" the root, "a/b" below it);
		// failing that, a Resources path.
		static Object ResolveInPrefab(GameObject root, string s, Type type)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				Transform t = s.Length == 0 ? root.m_Transform : root.m_Transform.Find(s);
				if (t != null)
				{
					return type == typeof(GameObject) ? (Object)t.Owner : t.Owner.GetComponent(type);
				}
			}
			return ResolveAsset(s, type);
		}

		// ---- types by name

		static int IsFramework(Assembly a)
		{
			string n = a.GetName().Name ?? "";
			return n.StartsWith("System", StringComparison.Ordinal) || n.StartsWith("Microsoft", StringComparison.Ordinal) || n == "mscorlib" || n == "netstandard" || n.StartsWith("Newtonsoft", StringComparison.Ordinal) || n.StartsWith("xunit", StringComparison.Ordinal) ? 1 : 0;
		}

		// A type by full name or short name in every loaded assembly; nested types as "Outer+Inner".
		internal static Type FindType(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			if (s_TypesByName == null || !s_TypesByName.ContainsKey(name))
			{
				Dictionary<string, Type> d = new Dictionary<string, Type>();
				List<Assembly> all = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
				// The game's and the engine's types win over the framework's for short names.
				all.Sort((p, q) => IsFramework(p).CompareTo(IsFramework(q)));
				foreach (Assembly a in all)
				{
					Type[] types;
					try
					{
						types = a.GetTypes();
					}
					catch (ReflectionTypeLoadException e)
					{
						types = Array.FindAll(e.Types, x => x != null);
					}
					foreach (Type t in types)
					{
						string full = t.FullName;
						if (full == null)
						{
							continue;
						}
						d.TryAdd(full, t);
						string shortName = t.Namespace != null ? full.Substring(t.Namespace.Length + 1) : full;
						d.TryAdd(shortName, t);
					}
				}
				s_TypesByName = d;
			}
			s_TypesByName.TryGetValue(name, out Type found);
			return found;
		}
	}
}
