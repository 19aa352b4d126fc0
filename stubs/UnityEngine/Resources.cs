// Stand-in for UnityEngine.Resources (Unity engine): loads the stand-in's plain-text assets from files under
// Application.dataPath. A path is relative to dataPath and keeps its extension ("resources/@brick/brick_1.prefab").
// Formats (JSON unless noted):
//   .prefab  {"name", "active", "layer", "tag", "position":[x,y,z], "euler":[x,y,z], "scale":[x,y,z],
//             "components":[{"type":"MeshFilter", "<field or property>": value, ...}], "children":[ same ]}
//   .mat     {"shader", "color":[r,g,b,a], "floats":{}, "ints":{}, "colors":{}, "vectors":{}, "textures":{}, "keywords":[]}
//   .mesh    {"vertices":[[x,y,z]..], "triangles":[..], "uv":[[u,v]..], "uv2", "normals", "colors"}
//   .anim    {"length":1, "frameRate":60} (may be empty)
//   .png/.jpg/.jpeg/.tga  any content: a blank Texture2D (size read from a real PNG header, else 1x1), or as a
//             Sprite one sprite over the whole texture named after the file
//   .mp3/.wav/.ogg  any content: a silent AudioClip;  .bytes: a TextAsset of the bytes;  anything else: a TextAsset
// Component values follow the field's type: see Reader.Convert. Assets are named after their file (no extension).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using LitJson;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> s_componentTypes = new Dictionary<string, Type>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        // Null when the file is missing or holds no asset of the type. A .prefab asked for as a component type
        // gives that component of the prefab's root.
        public static Object Load(string path, Type type)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            // Unity resolves an extensionless path inside Resources folders. Here backslashes
            // become slashes and leading slashes are dropped, so "\resources\a.mat" and
            // "resources/a.mat" share one cache entry.
            path = path.Replace('\\', '/').TrimStart('/');
            string ext = Path.GetExtension(path).ToLowerInvariant();
            // Any image can be loaded as a Sprite here, built over the cached Texture2D and cached
            // under its own key. Unity gives a Sprite only for a texture imported as one.
            bool asSprite = IsImage(ext) && type == typeof(Sprite);
            string key = asSprite ? path + "#sprite" : path;

            if (!s_cache.TryGetValue(key, out Object asset) || asset == null)
            {
                string file = Path.Combine(Application.dataPath, path);
                if (!File.Exists(file))
                {
                    return null;
                }
                asset = asSprite ? MakeSprite(Load<Texture2D>(path)) : ReadAsset(file, path, ext, key);
                if (asset is null)
                {
                    return null;
                }
                // A prefab root keeps the name from its "name" field, which may differ from the
                // file, whereas in Unity a prefab's root is named after its file.
                if (!(asset is GameObject))
                {
                    asset.name = Path.GetFileNameWithoutExtension(path);
                }
                s_cache[key] = asset;
            }

            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type))
            {
                return go.GetComponent(type);
            }
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        // A folder gives every asset of the type directly in it (by file name); a file gives its one asset.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            path = (path ?? string.Empty).Replace('\\', '/').TrimStart('/');
            string full = Path.Combine(Application.dataPath, path);
            if (!Directory.Exists(full))
            {
                T single = Load<T>(path);
                return single == null ? Array.Empty<T>() : new[] { single };
            }
            return Directory.GetFiles(full)
                .Select(Path.GetFileName)
                .OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => Load<T>(path.Length == 0 ? n : path.TrimEnd('/') + "/" + n))
                .Where(a => a != null)
                .ToArray();
        }

        // Stand-in only: forget every loaded asset, so the next Load reads the files again.
        public static AsyncOperation UnloadUnusedAssets()
        {
            // Unity frees only assets nothing refers to. Here every entry is dropped, so a later
            // Load gives a new object even for an asset still in use.
            ClearCache();
            // Completed before it is returned, whereas Unity's unload finishes asynchronously.
            var done = new AsyncOperation();
            done.Complete();
            return done;
        }

        /// <summary>
        /// Not a member of Unity's Resources; it empties the same cache that UnloadUnusedAssets
        /// clears.
        /// </summary>
        public static void ClearCache()
        {
            s_cache.Clear();
        }

        // What bad asset text throws while being read; reported with Debug.LogError instead of thrown.
        private static bool IsDataError(Exception e)
        {
            return e is JsonException || e is FormatException || e is InvalidCastException || e is ArgumentException
                || e is OverflowException || e is KeyNotFoundException || e is InvalidOperationException
                || e is TargetInvocationException;
        }

        private static bool IsImage(string ext) => ext == ".png" || ext == ".jpg" || ext == ".jpeg" || ext == ".tga";

        private static Object ReadAsset(string file, string path, string ext, string key)
        {
            try
            {
                switch (ext)
                {
                    case ".prefab":
                        return new Reader(path).ReadPrefab(Json(file), key);
                    case ".mat":
                        return new Reader(path).ReadMaterial(Json(file));
                    case ".mesh":
                        return new Reader(path).ReadMesh(Json(file));
                    case ".anim":
                        JsonData anim = Json(file);
                        return new AnimationClip
                        {
                            length = anim.ContainsKey("length") ? (float)Reader.Number(anim["length"]) : 0f,
                            frameRate = anim.ContainsKey("frameRate") ? (float)Reader.Number(anim["frameRate"]) : 60f,
                        };
                    case ".mp3":
                    case ".wav":
                    case ".ogg":
                        return new AudioClip(Path.GetFileNameWithoutExtension(path));
                    case ".bytes":
                        return new TextAsset(File.ReadAllBytes(file));
                    default:
                        return IsImage(ext) ? ReadTexture(File.ReadAllBytes(file)) : new TextAsset(File.ReadAllText(file));
                }
            }
            catch (Exception e) when (IsDataError(e))
            {
                Debug.LogError("Resources: cannot read " + path + ": " + e.Message);
                return null;
            }
        }

        private static JsonData Json(string file)
        {
            string text = File.ReadAllText(file);
            return JsonMapper.ToObject(string.IsNullOrWhiteSpace(text) ? "{}" : text);
        }

        private static Texture2D ReadTexture(byte[] bytes)
        {
            // A PNG starts with an 8-byte signature, then the IHDR chunk holding big-endian width and height.
            bool png = bytes.Length >= 24 && bytes[0] == 0x89 && bytes[1] == (byte)'P' && bytes[2] == (byte)'N' && bytes[3] == (byte)'G';
            int width = png ? (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19] : 1;
            int height = png ? (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23] : 1;
            return new Texture2D(width, height);
        }

        private static Sprite MakeSprite(Texture2D texture)
        {
            return texture == null ? null : Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }

        // Short name ("MeshFilter") or full name ("UnityEngine.MeshFilter") of a component type in any loaded assembly.
        private static Type FindComponentType(string name)
        {
            if (s_componentTypes.TryGetValue(name, out Type cached))
            {
                return cached;
            }
            var found = new List<Type>();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                found.AddRange(types.Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
                    && (t.FullName == name || t.Name == name)));
            }
            Type exact = found.FirstOrDefault(t => t.FullName == name);
            Type result = exact ?? (found.Count == 1 ? found[0] : null);
            if (result == null)
            {
                Debug.LogError(found.Count == 0
                    ? "Resources: no component type " + name
                    : "Resources: component type " + name + " is ambiguous, use its full name");
                return null;
            }
            s_componentTypes[name] = result;
            return result;
        }

        // Reads one asset file; in a prefab, object references by in-prefab path are resolved against m_root,
        // which is complete before any component is filled.
        private sealed class Reader
        {
            private readonly string m_path;
            private GameObject m_root;

            public Reader(string path)
            {
                m_path = path;
            }

            public GameObject ReadPrefab(JsonData data, string cacheKey)
            {
                var fills = new List<(object target, JsonData data)>();
                m_root = BuildNode(data, null, fills);
                // Cached before filling, so a prefab referring back to itself gets this one.
                s_cache[cacheKey] = m_root;
                foreach ((object target, JsonData values) in fills)
                {
                    Fill(target, values);
                }
                return m_root;
            }

            public Material ReadMaterial(JsonData data)
            {
                var mat = new Material(Shader.Find(data.ContainsKey("shader") ? (string)data["shader"] : "Standard"));
                if (data.ContainsKey("color"))
                {
                    mat.color = (Color)Convert(data["color"], typeof(Color));
                }
                foreach ((string name, JsonData v) in Entries(data, "floats"))
                {
                    mat.SetFloat(name, (float)Number(v));
                }
                foreach ((string name, JsonData v) in Entries(data, "ints"))
                {
                    mat.SetInt(name, (int)Number(v));
                }
                foreach ((string name, JsonData v) in Entries(data, "colors"))
                {
                    mat.SetColor(name, (Color)Convert(v, typeof(Color)));
                }
                foreach ((string name, JsonData v) in Entries(data, "vectors"))
                {
                    mat.SetVector(name, (Vector4)Convert(v, typeof(Vector4)));
                }
                foreach ((string name, JsonData v) in Entries(data, "textures"))
                {
                    mat.SetTexture(name, (Texture)Convert(v, typeof(Texture)));
                }
                if (data.ContainsKey("keywords"))
                {
                    foreach (JsonData keyword in Items(data["keywords"]))
                    {
                        mat.EnableKeyword((string)keyword);
                    }
                }
                return mat;
            }

            public Mesh ReadMesh(JsonData data)
            {
                var mesh = new Mesh();
                // Vertices first: the other channels are checked against their count.
                foreach (string channel in new[] { "vertices", "triangles", "normals", "uv", "uv2", "colors" })
                {
                    if (data.ContainsKey(channel))
                    {
                        PropertyInfo property = typeof(Mesh).GetProperty(channel);
                        property.SetValue(mesh, Convert(data[channel], property.PropertyType));
                    }
                }
                mesh.RecalculateBounds();
                return mesh;
            }

            private GameObject BuildNode(JsonData node, Transform parent, List<(object, JsonData)> fills)
            {
                string name = node.ContainsKey("name") ? (string)node["name"] : Path.GetFileNameWithoutExtension(m_path);
                GameObject go = GameObject.CreateAsset(name);
                Transform tf = go.transform;
                if (parent != null)
                {
                    tf.SetParent(parent, false);
                }
                if (node.ContainsKey("position"))
                {
                    tf.localPosition = (Vector3)Convert(node["position"], typeof(Vector3));
                }
                if (node.ContainsKey("euler"))
                {
                    tf.localRotation = Quaternion.Euler((Vector3)Convert(node["euler"], typeof(Vector3)));
                }
                if (node.ContainsKey("scale"))
                {
                    tf.localScale = (Vector3)Convert(node["scale"], typeof(Vector3));
                }
                if (node.ContainsKey("layer"))
                {
                    go.layer = (int)Number(node["layer"]);
                }
                if (node.ContainsKey("tag"))
                {
                    go.tag = (string)node["tag"];
                }

                var claimed = new HashSet<Component>();
                foreach (JsonData entry in Items(node, "components"))
                {
                    Type type = entry.ContainsKey("type") ? FindComponentType((string)entry["type"]) : null;
                    if (type == null)
                    {
                        Debug.LogError("Resources: " + m_path + ": component without a known type on " + name);
                        continue;
                    }
                    // Reuse a component already there (the Transform, or one added for [RequireComponent]).
                    Component component = go.GetComponents<Component>()
                        .FirstOrDefault(c => c.GetType() == type && !claimed.Contains(c)) ?? go.AddComponent(type);
                    claimed.Add(component);
                    fills.Add((component, entry));
                }
                foreach (JsonData child in Items(node, "children"))
                {
                    BuildNode(child, tf, fills);
                }
                if (node.ContainsKey("active") && !(bool)node["active"])
                {
                    go.SetActive(false);
                }
                return go;
            }

            // Sets each key of the object on the target's field (any access, base classes too) or settable property.
            private void Fill(object target, JsonData values)
            {
                foreach (string key in values.Keys)
                {
                    if (key == "type" && target is Component)
                    {
                        continue;
                    }
                    try
                    {
                        if (!SetMember(target, key, values[key]))
                        {
                            Debug.LogWarning("Resources: " + m_path + ": " + target.GetType().Name + " has no field or property " + key);
                        }
                    }
                    catch (Exception e) when (IsDataError(e))
                    {
                        Debug.LogError("Resources: " + m_path + ": " + target.GetType().Name + "." + key + ": " + (e.InnerException ?? e).Message);
                    }
                }
            }

            private bool SetMember(object target, string key, JsonData value)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = target.GetType(); t != null; t = t.BaseType)
                {
                    FieldInfo field = t.GetField(key, flags);
                    if (field != null && !field.IsInitOnly)
                    {
                        if (field.IsDefined(typeof(NonSerializedAttribute)) || !(field.IsPublic || field.IsDefined(typeof(SerializeField))))
                        {
                            // Instantiate copies serialized fields only, so clones would lose this value.
                            Debug.LogWarning("Resources: " + m_path + ": " + t.Name + "." + key + " is not serialized");
                        }
                        field.SetValue(target, Convert(value, field.FieldType));
                        return true;
                    }
                    PropertyInfo property = t.GetProperty(key, flags);
                    if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                    {
                        property.SetValue(target, Convert(value, property.PropertyType));
                        return true;
                    }
                }
                return false;
            }

            // One JSON value as a value of the given type.
            private object Convert(JsonData v, Type type)
            {
                if (v == null || v.GetJsonType() == JsonType.None)
                {
                    return type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                if (type == typeof(string))
                {
                    return v.IsString ? (string)v : v.ToString();
                }
                if (type == typeof(bool))
                {
                    return v.IsBoolean ? (bool)v : Number(v) != 0;
                }
                if (type.IsEnum)
                {
                    return v.IsString ? Enum.Parse(type, (string)v, true) : Enum.ToObject(type, (long)Number(v));
                }
                if (type.IsPrimitive || type == typeof(decimal))
                {
                    return System.Convert.ChangeType(Number(v), type, CultureInfo.InvariantCulture);
                }
                if (typeof(Object).IsAssignableFrom(type))
                {
                    return Reference((string)v, type);
                }
                if (type == typeof(AnimationCurve))
                {
                    return new AnimationCurve(Items(v.IsObject ? v["keys"] : v).Select(Key).ToArray());
                }
                if (type == typeof(Keyframe))
                {
                    return Key(v);
                }
                if (v.IsArray && ReadStruct(v, type, out object value))
                {
                    return value;
                }
                if (v.IsArray && type.IsArray)
                {
                    Type element = type.GetElementType();
                    Array array = Array.CreateInstance(element, v.Count);
                    for (int i = 0; i < v.Count; i++)
                    {
                        array.SetValue(Convert(v[i], element), i);
                    }
                    return array;
                }
                if (v.IsArray && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)Activator.CreateInstance(type);
                    foreach (JsonData item in Items(v))
                    {
                        list.Add(Convert(item, type.GetGenericArguments()[0]));
                    }
                    return list;
                }
                if (v.IsObject)
                {
                    // A class ([Serializable]) or struct given field by field; its initializers run first.
                    object instance = type.IsValueType || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                        ? Activator.CreateInstance(type, true)
                        : RuntimeHelpers.GetUninitializedObject(type);
                    Fill(instance, v);
                    return instance;
                }
                throw new FormatException("cannot read " + v.ToJson() + " as " + type.Name);
            }

            // The math types as arrays of numbers; a Quaternion as Euler angles [x,y,z] (or raw [x,y,z,w]).
            private static bool ReadStruct(JsonData v, Type type, out object value)
            {
                float F(int i) => i < v.Count ? (float)Number(v[i]) : 0f;
                if (type == typeof(Vector2)) value = new Vector2(F(0), F(1));
                else if (type == typeof(Vector3)) value = new Vector3(F(0), F(1), F(2));
                else if (type == typeof(Vector4)) value = new Vector4(F(0), F(1), F(2), F(3));
                else if (type == typeof(Vector2Int)) value = new Vector2Int((int)F(0), (int)F(1));
                else if (type == typeof(Quaternion)) value = v.Count >= 4 ? new Quaternion(F(0), F(1), F(2), F(3)) : Quaternion.Euler(F(0), F(1), F(2));
                else if (type == typeof(Color)) value = new Color(F(0), F(1), F(2), v.Count >= 4 ? F(3) : 1f);
                else if (type == typeof(Color32)) value = new Color32((byte)F(0), (byte)F(1), (byte)F(2), v.Count >= 4 ? (byte)F(3) : (byte)255);
                else if (type == typeof(Rect)) value = new Rect(F(0), F(1), F(2), F(3));
                else value = null;
                return value != null;
            }

            // [time, value, inTangent, outTangent] (tangents optional) or {"time", "value", "inTangent", "outTangent"}.
            private static Keyframe Key(JsonData k)
            {
                if (k.IsObject)
                {
                    float G(string name) => k.ContainsKey(name) ? (float)Number(k[name]) : 0f;
                    return new Keyframe(G("time"), G("value"), G("inTangent"), G("outTangent"));
                }
                float F(int i) => i < k.Count ? (float)Number(k[i]) : 0f;
                return new Keyframe(F(0), F(1), F(2), F(3));
            }

            // "resources/..." (or any value for an asset type) is an asset path; otherwise a path inside the prefab
            // from its root ("" = the root) to a GameObject, its Transform, or its component of the type.
            private Object Reference(string s, Type type)
            {
                bool sceneType = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
                if (m_root == null || !sceneType || s.StartsWith("resources/", StringComparison.OrdinalIgnoreCase))
                {
                    Object asset = Load(s, type);
                    if (asset == null)
                    {
                        Debug.LogError("Resources: " + m_path + ": no " + type.Name + " at " + s);
                    }
                    return asset;
                }
                Transform target = s.Length == 0 ? m_root.transform : m_root.transform.Find(s);
                if (target == null)
                {
                    Debug.LogError("Resources: " + m_path + ": no object at path " + s);
                    return null;
                }
                if (type == typeof(GameObject) || type == typeof(Object))
                {
                    return target.gameObject;
                }
                Component component = target.GetComponent(type);
                if (component == null)
                {
                    Debug.LogError("Resources: " + m_path + ": no " + type.Name + " on " + s);
                }
                return component;
            }

            public static double Number(JsonData v)
            {
                if (v.IsInt) return (int)v;
                if (v.IsLong) return (long)v;
                if (v.IsDouble) return (double)v;
                if (v.IsBoolean) return (bool)v ? 1 : 0;
                if (v.IsString) return double.Parse((string)v, CultureInfo.InvariantCulture);
                throw new FormatException("not a number: " + v.ToJson());
            }

            private static IEnumerable<JsonData> Items(JsonData node, string key)
            {
                return node.ContainsKey(key) && node[key] != null ? Items(node[key]) : Enumerable.Empty<JsonData>();
            }

            private static IEnumerable<JsonData> Items(JsonData array)
            {
                for (int i = 0; i < array.Count; i++)
                {
                    yield return array[i];
                }
            }

            private static IEnumerable<(string, JsonData)> Entries(JsonData data, string key)
            {
                if (!data.ContainsKey(key) || data[key] == null)
                {
                    yield break;
                }
                foreach (string name in data[key].Keys)
                {
                    yield return (name, data[key][name]);
                }
            }
        }
    }
}
