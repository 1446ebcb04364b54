// Stand-in for the Unity engine (UnityEngine.Resources): loads the prefabs the game ships in Resources/ (plain JSON data) as Unity loads its assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (!loaded.TryGetValue(path, out Object asset))
			{
				// Unity's asset names are not case-sensitive.
				string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
				// Only .json files directly in Resources/ are matched by file name, so a path with
				// a subfolder such as "Enemies/Orc" gives null here; Unity loads it from that
				// subfolder.
				string file = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.json").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), path, StringComparison.OrdinalIgnoreCase)) : null;
				if (file == null)
					return null;
				using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file));
				// Every texture asset here is a 1×1 Texture2D, whatever image it stands for.
				if (doc.RootElement.TryGetProperty("texture", out JsonElement texture) && texture.GetBoolean())
					asset = new Texture2D(1, 1) { name = path };
				else
					asset = Build(doc.RootElement);
				loaded[path] = asset;
			}
			return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		/// <summary>
		/// Nothing is freed in this stub: loaded prefabs stay cached until the host's Reset, while
		/// Unity unloads assets that nothing references.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		internal static void Reset() { loaded.Clear(); }

		// Builds the prefab as an asset: not in the scene, no messages until it is instantiated.
		static GameObject Build(JsonElement root)
		{
			List<Action> links = new List<Action>();
			GameObject go = BuildObject(root, null, links);
			foreach (Action link in links)
				link();
			return go;
		}

		static GameObject BuildObject(JsonElement e, GameObject root, List<Action> links)
		{
			GameObject go = new GameObject(e.GetProperty("name").GetString(), new Transform(), true);
			root = root ?? go;
			JsonElement v;
			if (e.TryGetProperty("tag", out v)) go.tag = v.GetString();
			if (e.TryGetProperty("layer", out v)) go.layer = v.GetInt32();
			if (e.TryGetProperty("active", out v)) go.activeSelfFlag = v.GetBoolean();
			if (e.TryGetProperty("position", out v)) go.transform.localPosition = (Vector3)Convert(v, typeof(Vector3), null);
			if (e.TryGetProperty("rotation", out v)) go.transform.localEulerAngles = (Vector3)Convert(v, typeof(Vector3), null);
			if (e.TryGetProperty("scale", out v)) go.transform.localScale = (Vector3)Convert(v, typeof(Vector3), null);
			if (e.TryGetProperty("components", out v))
				foreach (JsonElement c in v.EnumerateArray())
				{
					Type type = FindType(c.GetProperty("type").GetString());
					Component component = go.GetComponent(type) is Transform t && typeof(Transform).IsAssignableFrom(type) ? t : (Component)Activator.CreateInstance(type, true);
					if (component.gameObject == null)
					{
						go.Attach(component);
						if (component is MonoBehaviour)
							World.FillSerialized(component);
					}
					if (c.TryGetProperty("fields", out JsonElement fields))
						foreach (JsonProperty f in fields.EnumerateObject())
						{
							JsonProperty field = f;
							GameObject prefabRoot = root;
							links.Add(() => SetMember(component, field.Name, field.Value, prefabRoot));
						}
				}
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement child in v.EnumerateArray())
				{
					GameObject c = BuildObject(child, root, links);
					c.transform.parentT = go.transform;
					go.transform.children.Add(c.transform);
				}
			return go;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
				if (type != null)
					return type;
			}
			throw new ArgumentException("No component type " + name);
		}

		static void SetMember(object target, string name, JsonElement value, GameObject root)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, World.AnyInstance | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					field.SetValue(target, Convert(value, field.FieldType, root));
					return;
				}
				PropertyInfo property = t.GetProperty(name, World.AnyInstance | BindingFlags.DeclaredOnly);
				if (property != null)
				{
					property.SetValue(target, Convert(value, property.PropertyType, root));
					return;
				}
			}
			throw new ArgumentException(target.GetType().Name + " has no member " + name);
		}

		static object Convert(JsonElement v, Type type, GameObject root)
		{
			if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("ref", out JsonElement path))
			{
				string p = path.GetString();
				Transform target = p == "" ? root.transform : root.transform.Find(p);
				return type == typeof(GameObject) ? (object)target.gameObject : target.gameObject.GetComponent(type);
			}
			if (v.ValueKind == JsonValueKind.Null)
				return null;
			if (type == typeof(int)) return v.GetInt32();
			if (type == typeof(float)) return v.GetSingle();
			if (type == typeof(double)) return v.GetDouble();
			if (type == typeof(bool)) return v.GetBoolean();
			if (type == typeof(string)) return v.GetString();
			if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt32());
			float[] n = v.ValueKind == JsonValueKind.Array && v.EnumerateArray().All(x => x.ValueKind == JsonValueKind.Number) ? v.EnumerateArray().Select(x => x.GetSingle()).ToArray() : null;
			if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
			if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
			if (type == typeof(Quaternion)) return Quaternion.Euler(n[0], n[1], n[2]);
			if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
			if (type.IsArray)
			{
				List<JsonElement> items = v.EnumerateArray().ToList();
				Array array = Array.CreateInstance(type.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++)
					array.SetValue(Convert(items[i], type.GetElementType(), root), i);
				return array;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);
				foreach (JsonElement item in v.EnumerateArray())
					list.Add(Convert(item, type.GetGenericArguments()[0], root));
				return list;
			}
			throw new ArgumentException("Cannot read " + v + " as " + type.Name);
		}
	}
}
