// Stand-in for Unity's runtime services and assets: Time, Debug, Application, PlayerPrefs, Resources, Input, JsonUtility, Camera, Canvas, Animator, AudioSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public interface ILogger { bool logEnabled { get; set; } }

    public static class Debug
    {
        sealed class UnityLogger : ILogger { public bool logEnabled { get; set; } = true; }
        public static ILogger unityLogger { get; } = new UnityLogger();

        internal static void Write(LogType type, string message)
        {
            if (!unityLogger.logEnabled) return;
            if (type == LogType.Log) Console.Out.WriteLine(message);
            else Console.Error.WriteLine(type + ": " + message);
            Engine.RaiseLogged(type, message);
        }

        public static void Log(object message) => Write(LogType.Log, message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Write(LogType.Warning, message?.ToString() ?? "Null");
        public static void LogError(object message) => Write(LogType.Error, message?.ToString() ?? "Null");
        public static void LogException(Exception exception) => Write(LogType.Exception, exception.ToString());
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;

        public static int targetFrameRate { get; set; } = -1;

        public static string persistentDataPath
        {
            get
            {
                // The folder is fixed as unity3d/Game under the local application data folder and
                // is created on every read, while Unity builds this path from the company and
                // product names.
                var dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity3d", "Game");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void Quit() => Engine.quitRequested = true;
    }

    // Kept as a JSON object (number or string values) in PlayerPrefs.json under persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> _values;
        static string file => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> values
        {
            get
            {
                if (_values != null) return _values;
                _values = new Dictionary<string, object>();
                if (!File.Exists(file)) return _values;
                using var doc = JsonDocument.Parse(File.ReadAllText(file));
                foreach (var p in doc.RootElement.EnumerateObject())
                {
                    _values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
                }
                return _values;
            }
        }

        internal static void Reset() => _values = null;

        static void Set(string key, object value)
        {
            values[key] = value;
            // Every set rewrites the whole file at once, so Save has nothing to do, whereas Unity
            // keeps changes in memory until Save is called or the application quits.
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static void SetInt(string key, int value) => Set(key, value);
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void Save() { }
    }

    public sealed class TextAsset : Object
    {
        public byte[] bytes { get; }
        internal TextAsset(byte[] bytes) { this.bytes = bytes; }
        public string text => new UTF8Encoding(false).GetString(bytes).TrimStart('\uFEFF');
        public override string ToString() => text;
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        /// <summary>
        /// The rect always spans the whole texture, such as 0, 0, 256, 128 for a 256 by 128 image,
        /// while in Unity it is the sprite's own region, which can be part of a larger texture.
        /// </summary>
        public Rect rect => new Rect(0, 0, texture.width, texture.height);
    }

    public sealed class AudioClip : Object { public float length { get; internal set; } }

    public class Material : Object { }

    // Serves Assets/Resources/<path>.<ext>; a missing file gives null, as in Unity.
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static void Reset() => cache.Clear();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = systemTypeInstance;
            var key = t.Name + ":" + path;
            if (cache.TryGetValue(key, out var cached) && cached != null) return cached;
            var root = Engine.assetsPath;
            if (root == null) return null;
            var basePath = Path.Combine(root, "Resources", path);
            string File(params string[] exts) => exts.Select(e => basePath + "." + e).FirstOrDefault(System.IO.File.Exists);
            Object asset = null;
            string file;
            if (t == typeof(TextAsset) && (file = File("csv", "txt", "json", "bytes")) != null) asset = new TextAsset(System.IO.File.ReadAllBytes(file));
            else if (t == typeof(GameObject) && (file = File("prefab")) != null) asset = ViewReader.Load(file);
            else if ((t == typeof(Texture) || t == typeof(Texture2D) || t == typeof(Sprite)) && (file = File("png", "jpg")) != null)
            {
                var tex = ReadImage(System.IO.File.ReadAllBytes(file));
                asset = t == typeof(Sprite) ? new Sprite { texture = tex } : tex;
                tex.name = Path.GetFileName(path);
            }
            else if (t == typeof(AudioClip) && (file = File("wav", "ogg", "mp3")) != null)
            {
                var b = System.IO.File.ReadAllBytes(file);
                // Only WAV lengths are computed, taking a 44-byte header and the byte rate at
                // offset 28, so a 176,444-byte file at 176,400 bytes per second lasts 1 second.
                // Other formats, and WAV files of 44 bytes or less, get 1 second, whereas Unity
                // decodes the real length.
                asset = new AudioClip { length = file.EndsWith(".wav") && b.Length > 44 ? (b.Length - 44) / (float)BitConverter.ToInt32(b, 28) : 1 };
            }
            if (asset == null) return null;
            asset.name = Path.GetFileName(path);
            cache[key] = asset;
            return asset;
        }

        // Width and height from a PNG header or a JPEG start-of-frame marker.
        static Texture2D ReadImage(byte[] b)
        {
            int Be16(int i) => b[i] << 8 | b[i + 1];
            if (b.Length > 24 && b[1] == 'P') return new Texture2D(Be16(16) << 16 | Be16(18), Be16(20) << 16 | Be16(22));
            for (var i = 2; i + 9 < b.Length; i += 2 + Be16(i + 2))
            {
                if (b[i + 1] >= 0xC0 && b[i + 1] <= 0xC3) return new Texture2D(Be16(i + 7), Be16(i + 5));
            }
            return new Texture2D(0, 0);
        }

        /// <summary>
        /// Nothing is unloaded and the cache is kept, and the operation comes back already done,
        /// while Unity frees unused assets over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12
    }

    public struct Touch { public Vector2 position { get; set; } }

    // State is set by StandIn.InputDriver: the left button is held between a press and a release.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), pendingKeys = new HashSet<KeyCode>();
        internal static bool mouseHeld;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        /// <summary>
        /// Only the left button (0) can read as held, whereas Unity also reports the right (1) and
        /// middle (2) buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
    }

    // Public fields (and [SerializeField] ones), arrays, List<T> and nested [Serializable] classes, as Unity's serializer.
    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            using var doc = JsonDocument.Parse(json);
            return Read(doc.RootElement, type, Activator.CreateInstance(type, true));
        }

        public static string ToJson(object obj)
        {
            if (obj == null) return "";
            var ms = new MemoryStream();
            using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
            {
                Write(w, obj, obj.GetType());
            }
            return Encoding.UTF8.GetString(ms.ToArray());
        }

        static object Read(JsonElement e, Type t, object into)
        {
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ToString();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True;
            if (t.IsEnum) return Enum.ToObject(t, e.GetInt64());
            if (t.IsPrimitive) return Convert.ChangeType(e.TryGetInt64(out var l) ? l : e.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
            var et = Serial.Element(t);
            if (et != null)
            {
                var items = e.ValueKind == JsonValueKind.Array ? e.EnumerateArray().Select(x => Read(x, et, null)).ToList() : new List<object>();
                if (t.IsArray)
                {
                    var a = Array.CreateInstance(et, items.Count);
                    for (var i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                    return a;
                }
                var list = (IList)Activator.CreateInstance(t);
                foreach (var x in items) list.Add(x);
                return list;
            }
            var obj = into ?? Activator.CreateInstance(t, true);
            if (e.ValueKind != JsonValueKind.Object) return obj;
            foreach (var f in Serial.Fields(t, false))
            {
                if (e.TryGetProperty(f.Name, out var v)) f.SetValue(obj, Read(v, f.FieldType, f.GetValue(obj)));
            }
            return obj;
        }

        static void Write(Utf8JsonWriter w, object v, Type t)
        {
            if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t == typeof(float)) w.WriteNumberValue((float)v);
            else if (t == typeof(double)) w.WriteNumberValue((double)v);
            else if (t.IsPrimitive || t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
            else if (Serial.Element(t) is Type et)
            {
                w.WriteStartArray();
                if (v != null) foreach (var x in (IEnumerable)v) Write(w, x, et);
                w.WriteEndArray();
            }
            else
            {
                v ??= Activator.CreateInstance(t, true);
                w.WriteStartObject();
                foreach (var f in Serial.Fields(t, false))
                {
                    w.WritePropertyName(f.Name);
                    Write(w, f.GetValue(v), f.FieldType);
                }
                w.WriteEndObject();
            }
        }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    // World space is screen space (see Transform.position), so the camera maps points unchanged.
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// The first enabled camera found under the scene roots, in root order, is taken, whereas
        /// Unity picks an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.roots.ToArray().Select(r => r.GetComponentInChildren<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        /// <summary>
        /// The point comes back unchanged, z included, while Unity projects it through the camera
        /// and sets z to the distance from the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public struct AnimatorStateInfo { public float normalizedTime { get; internal set; } }

    // Every state is taken to last one second: normalizedTime reaches 1 one second after Play.
    public class Animator : Behaviour
    {
        [NonSerialized] float _start = Time.time, _from;
        public void Play(string stateName) => Play(stateName, -1, 0);
        public void Play(string stateName, int layer, float normalizedTime) { _start = Time.time; _from = normalizedTime; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = _from + Time.time - _start };
    }

    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] float _start = float.NaN;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying => clip != null && (loop ? !float.IsNaN(_start) : Time.time - _start < clip.length);
        /// <summary>
        /// No sound is made and Play only stores the start time, so a 2-second clip played at time
        /// 5 reports isPlaying until time 7, while a looping one stays playing until Stop.
        /// </summary>
        public void Play() => _start = Time.time;
        public void Stop() => _start = float.NaN;
    }
}
