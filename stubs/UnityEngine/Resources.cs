// Stand-in for Unity's Resources and prefabs (UnityEngine.dll). Resources.Load reads the game's
// Resources folder in the build output: a .prefab file (plain JSON, see Prefab) gives a GameObject
// template, an image a blank Texture2D (no decoding), any other file a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            Object found;
            if (cache.TryGetValue(path, out found)) return found;
            string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? "");
            string name = Path.GetFileName(path);
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name)
                : null;
            if (file == null) return null;
            switch (Path.GetExtension(file))
            {
                case ".prefab":
                    found = new GameObject(name, false) { prefab = JObject.Parse(File.ReadAllText(file)) };
                    break;
                case ".png":
                case ".jpg":
                    found = new Texture2D(1, 1) { name = name };
                    break;
                default:
                    found = new TextAsset { name = name, text = File.ReadAllText(file) };
                    break;
            }
            return cache[path] = found;
        }
    }

    /// <summary>
    /// Builds instances of a template. A prefab is a JSON object:
    /// {"name", "active", "tag", "layer", "pos": [x,y,z], "rot": z, "scale": [x,y,z],
    ///  "c": [{"$": "ComponentType", "field": value, ...}], "ch": [child objects]}.
    /// A field value "@a/b" refers to the object at that path inside the prefab ("@" is the root),
    /// or to its component of the field's type; "#n" at the end picks the n-th such component.
    /// </summary>
    internal static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject template = original as GameObject;
            // Unity's Instantiate clones any Object, including GameObjects already in the scene.
            // This stub builds only from templates loaded by Resources.Load from a .prefab file
            // and throws NotSupportedException for anything else.
            if (template == null || template.prefab == null) throw new NotSupportedException("only Resources prefabs are instantiated");
            Engine.building++;
            var fields = new List<Action<GameObject>>();
            GameObject root;
            try
            {
                root = Build(template.prefab, null, fields);
                root.name = template.name + "(Clone)";
                foreach (var set in fields) set(root);
                if (position.HasValue) root.transform.position = position.Value;
                if (rotation.HasValue) root.transform.rotation = rotation.Value;
            }
            finally { Engine.building--; }
            Engine.Activate(root);
            return root;
        }

        static GameObject Build(JObject node, Transform parent, List<Action<GameObject>> fields)
        {
            GameObject go = new GameObject((string)node["name"] ?? "GameObject");
            go.transform.parent = parent;
            go.tag = (string)node["tag"] ?? "Untagged";
            go.layer = (int?)node["layer"] ?? 0;
            if (node["pos"] != null) go.transform.localPosition = (Vector3)Convert(node["pos"], typeof(Vector3));
            if (node["scale"] != null) go.transform.localScale = (Vector3)Convert(node["scale"], typeof(Vector3));
            go.transform.localEulerAngles = new Vector3(0, 0, (float?)node["rot"] ?? 0);
            foreach (JObject spec in (node["c"] as JArray ?? new JArray()).Cast<JObject>())
            {
                Type type = Find((string)spec["$"]);
                Component c = go.AddComponent(type);
                foreach (JProperty p in spec.Properties().Where(p => p.Name != "$"))
                {
                    JProperty field = p;
                    fields.Add(root => Set(c, field.Name, field.Value, root));
                }
            }
            foreach (JObject child in (node["ch"] as JArray ?? new JArray()).Cast<JObject>()) Build(child, go.transform, fields);
            if ((bool?)node["active"] == false) go.SetActive(false);
            return go;
        }

        internal static Type Find(string name)
        {
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
            if (t == null) throw new ArgumentException("no component type " + name);
            return types[name] = t;
        }

        static void Set(Component c, string name, JToken value, GameObject root)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, all | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(c, Convert(value, f.FieldType, root)); return; }
                PropertyInfo p = t.GetProperty(name, all | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(c, Convert(value, p.PropertyType, root)); return; }
            }
            throw new ArgumentException(c.GetType().Name + " has no field " + name);
        }

        static object Convert(JToken value, Type type, GameObject root = null)
        {
            if (type.IsArray)
            {
                Type e = type.GetElementType();
                JArray items = (JArray)value;
                Array a = Array.CreateInstance(e, items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(Convert(items[i], e, root), i);
                return a;
            }
            if (type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color))
            {
                float[] n = value.Select(v => (float)v).ToArray();
                if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
                if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1);
                return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
            }
            if (type.IsEnum) return value.Type == JTokenType.String ? Enum.Parse(type, (string)value) : Enum.ToObject(type, (int)value);
            string s = value.Type == JTokenType.String ? (string)value : null;
            if (s != null && s.StartsWith("@") && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                string path = s.Substring(1);
                int index = 0, hash = path.IndexOf('#');
                if (hash >= 0) { index = int.Parse(path.Substring(hash + 1)); path = path.Substring(0, hash); }
                Transform t = path == "" ? root.transform : root.transform.Find(path);
                if (t == null) throw new ArgumentException("no object " + s + " in prefab " + root.name);
                return type == typeof(GameObject) ? (object)t.gameObject : t.gameObject.GetComponent(type, index);
            }
            if (s != null && typeof(Object).IsAssignableFrom(type))
            {
                Object asset = Resources.Load(s);
                if (asset != null && type.IsInstanceOfType(asset)) return asset;
                Object made = (Object)Activator.CreateInstance(type);
                made.name = s;
                return made;
            }
            return value.ToObject(type);
        }
    }
}
