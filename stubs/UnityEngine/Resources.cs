// Stand-in for Unity's Resources: loads assets from a folder (Resources.root) in the formats of DESIGN.md:
// <path>.json holding a GameObject tree is a prefab (an inactive template: no life cycle until instantiated),
// a .json with a "type" is an asset of that type (a ScriptableObject table, or e.g. an AudioClip), .png/.jpg a Texture2D,
// any other file a TextAsset. The first "type" of an object names its class (see JsonFill.Members).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static string m_root = Path.Combine(AppContext.BaseDirectory, "Resources");
		static Dictionary<string, List<string>> index;
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static string root { get { return m_root; } set { m_root = value; index = null; cache.Clear(); } }

		// Files under root by lower-case path without extension.
		static Dictionary<string, List<string>> Index
		{
			get
			{
				if (index != null) return index;
				index = new Dictionary<string, List<string>>();
				if (Directory.Exists(m_root))
					foreach (string f in Directory.EnumerateFiles(m_root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
					{
						string key = Key(Path.ChangeExtension(Path.GetRelativePath(m_root, f), null));
						if (!index.TryGetValue(key, out List<string> l)) index[key] = l = new List<string>();
						l.Add(f);
					}
				return index;
			}
		}
		static string Key(string path) { return path.Replace('\\', '/').Trim('/').ToLowerInvariant(); }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!Index.TryGetValue(Key(path), out List<string> files)) return null;
			foreach (string f in files)
			{
				Object o = LoadFile(f);
				if (systemTypeInstance.IsInstanceOfType(o)) return o;
				if (o is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
			}
			return null;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
		public static Object[] LoadAll(string path, Type systemTypeInstance)
		{
			string key = Key(path);
			return Index.Where(p => key == "" || p.Key == key || p.Key.StartsWith(key + "/")).SelectMany(p => p.Value)
				.Select(LoadFile).Where(systemTypeInstance.IsInstanceOfType).ToArray();
		}
		// Loaded assets stay cached, as those still referenced would in Unity.
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
		public static void UnloadAsset(Object assetToUnload) { }

		static Object LoadFile(string file)
		{
			if (cache.TryGetValue(file, out Object o)) return o;
			string name = Path.GetFileNameWithoutExtension(file);
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (ext == ".json")
			{
				using (JsonDocument doc = Parse(file))
				{
					JsonElement e = doc.RootElement;
					if (e.TryGetProperty("type", out JsonElement tn) && !e.TryGetProperty("components", out _))
					{
						Type t = GameObject.TypeByName(tn.GetString());
						if (t == null) return cache[file] = null;
						o = (Object)Cloner.New(t);
						o.name = name;
						cache[file] = o;
						JsonFill.Members(o, e, null, true);
						if (o is ScriptableObject) { PlayerLoop.Call(o, "Awake"); PlayerLoop.Call(o, "OnEnable"); }
					}
					else
					{
						var fills = new List<KeyValuePair<Component, JsonElement>>();
						GameObject go = Build(e, null, fills);
						go.name = name;
						cache[file] = go;
						foreach (var f in fills) JsonFill.Members(f.Key, f.Value, go, true);
						o = go;
					}
				}
			}
			else if (ext == ".png" || ext == ".jpg")
			{
				var tex = new Texture2D(0, 0) { name = name };
				tex.LoadImage(File.ReadAllBytes(file));
				o = cache[file] = tex;
			}
			else o = cache[file] = new TextAsset(File.ReadAllBytes(file)) { name = name };
			return o;
		}

		static JsonDocument Parse(string file)
		{
			return JsonDocument.Parse(File.ReadAllBytes(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
		}

		// Builds the GameObject tree of a prefab; component fields are filled afterwards so "@path" can refer anywhere in it.
		// A child { "prefab": "Prefab/UI/UIItem/x", "name": ... } is that prefab's root built in place, its "@path"s
		// filled against that root; the child's other keys (name, active, position...) override the prefab's.
		static GameObject Build(JsonElement e, Transform parent, List<KeyValuePair<Component, JsonElement>> fills)
		{
			GameObject go;
			bool named = e.TryGetProperty("name", out JsonElement n);
			if (e.TryGetProperty("prefab", out JsonElement pf))
				using (JsonDocument doc = Parse(Index[Key(pf.GetString())].First(f => f.EndsWith(".json", StringComparison.OrdinalIgnoreCase))))
				{
					var own = new List<KeyValuePair<Component, JsonElement>>();
					go = Build(doc.RootElement, parent, own);
					foreach (var f in own) JsonFill.Members(f.Key, f.Value, go, true);
					go.name = named ? n.GetString() : Path.GetFileName(pf.GetString());
				}
			else
			{
				go = new GameObject(named ? n.GetString() : "GameObject", true);
				if (!(parent is null)) go.transform.SetParent(parent, false);
			}
			foreach (JsonProperty p in e.EnumerateObject())
				switch (p.Name)
				{
					case "active": go.m_active = p.Value.GetBoolean(); break;
					case "layer": go.layer = p.Value.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(p.Value.GetString()) : p.Value.GetInt32(); break;
					case "tag": go.tag = p.Value.GetString(); break;
					case "position": go.transform.m_pos = (Vector3)JsonFill.Value(p.Value, typeof(Vector3), null); break;
					case "rotation": go.transform.m_rot = (Quaternion)JsonFill.Value(p.Value, typeof(Quaternion), null); break;
					case "scale": go.transform.m_scale = (Vector3)JsonFill.Value(p.Value, typeof(Vector3), null); break;
				}
			if (e.TryGetProperty("components", out JsonElement comps))
				foreach (JsonElement c in comps.EnumerateArray())
				{
					Type t = GameObject.TypeByName(c.EnumerateObject().First(p => p.Name == "type").Value.GetString());
					if (t == null) continue;
					Component comp = t == typeof(Transform) ? go.transform : (Component)Activator.CreateInstance(t, true);
					if (t != typeof(Transform)) comp.Attach(go);
					fills.Add(new KeyValuePair<Component, JsonElement>(comp, c));
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement c in children.EnumerateArray()) Build(c, go.transform, fills);
			return go;
		}
	}
}
