// Stand-in for the Unity player loop (UnityEngine.dll): frames, the life cycle of scripts, deferred
// destroy and scene loading, plus Application, Time, Input, SceneManager, Debug and PlayerPrefs.
// The host (stubs/Player) and the tests drive it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int building;
        static readonly List<Object> destroyQueue = new List<Object>();
        static List<Coroutine> waiting = new List<Coroutine>(), endOfFrame = new List<Coroutine>();
        static string pendingScene;

        /// <summary>Builds the root objects of a scene by name; set by the host.</summary>
        public static Action<string> SceneBuilder;
        public static bool QuitRequested;

        /// <summary>Clears the scene and the engine's state and keeps saved data in folder.</summary>
        public static void Reset(string folder)
        {
            foreach (GameObject go in objects.ToList()) Kill(go, false);
            objects.Clear(); destroyQueue.Clear(); waiting.Clear(); endOfFrame.Clear();
            pendingScene = null; QuitRequested = false; building = 0;
            Directory.CreateDirectory(folder);
            Application.dataPath = Path.GetFullPath(folder);
            Application.loadedLevelName = "";
            Application.systemLanguage = Language(CultureInfo.CurrentUICulture);
            Application.internetReachability = NetworkReachability.NotReachable;
            PlayerPrefs.Load();
            Time.timeScale = 1; Time.frameCount = 0;
            Input.Clear();
            RenderTexture.active = null;
            Physics2D.Clear();
        }

        /// <summary>The device's language as Unity reports it, from the machine's UI language (LANG); none set reads as English.</summary>
        static SystemLanguage Language(CultureInfo culture)
        {
            SystemLanguage language;
            if (culture.Name == "") return SystemLanguage.English;
            if (culture.TwoLetterISOLanguageName == "zh")
                return (culture.Name + culture.Parent.Name).Contains("Hant") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
            return Enum.TryParse(CultureInfo.GetCultureInfo(culture.TwoLetterISOLanguageName).EnglishName, out language) ? language : SystemLanguage.Unknown;
        }

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

        /// <summary>Steps one frame: Start, FixedUpdate and physics, Update, coroutines, destroys, scene load.</summary>
        public static void Frame()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var fresh = Live().Where(c => !c.started && Runs(c)).ToList();
                if (fresh.Count == 0) break;
                foreach (MonoBehaviour b in fresh)
                {
                    if (b.started || !Runs(b)) continue;
                    b.started = true;
                    Send(b, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                // One FixedUpdate and one physics step run per frame, unlike Unity, which runs as
                // many fixed steps as the elapsed real time calls for, from none to several.
                foreach (MonoBehaviour b in Live().Where(c => c.started).ToList()) if (Runs(b)) Send(b, "FixedUpdate");
                Physics2D.Step();
            }
            foreach (MonoBehaviour b in Live().Where(c => c.started).ToList()) if (Runs(b)) Send(b, "Update");
            var due = waiting.Where(c => c.frame < Time.frameCount).ToList();
            waiting.RemoveAll(due.Contains);
            foreach (Coroutine co in due) Resume(co);
            var ends = endOfFrame.ToList();
            endOfFrame.Clear();
            foreach (Coroutine co in ends) Resume(co);
            foreach (Object o in destroyQueue.ToList()) Kill(o, true);
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadNow(scene);
            }
            Input.Clear();
            Time.frameCount++;
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToList().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken && !b.destroyed);
        }
        static bool Runs(MonoBehaviour b) { return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy; }

        /// <summary>The player is closing: every script gets OnApplicationQuit.</summary>
        public static void Close()
        {
            foreach (MonoBehaviour b in Live().ToList()) Send(b, "OnApplicationQuit");
        }

        internal static void LoadNow(string scene)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Kill(go, true);
            Application.loadedLevelName = scene;
            if (SceneBuilder != null) SceneBuilder(scene);
        }
        internal static void RequestScene(string scene) { pendingScene = scene; }

        internal static void Awake(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            Send(c, "Awake");
        }
        /// <summary>Wakes every component under go that is now active; first activation counts as becoming visible.</summary>
        internal static void Activate(GameObject go)
        {
            if (building > 0 || !go.activeInHierarchy) return;
            // No OnEnable follows Awake here, unlike Unity.
            foreach (Component c in go.components.ToList()) Awake(c);
            if (!go.everActive)
            {
                go.everActive = true;
                // Unity sends OnBecameVisible only to scripts on an object with a renderer once a
                // camera sees it, while here every component gets it with no camera involved.
                foreach (Component c in go.components.ToList()) Send(c, "OnBecameVisible");
            }
            foreach (Transform child in go.transform) Activate(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }
        static void Kill(Object obj, bool notify)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            Component comp = obj as Component;
            if (go != null)
            {
                foreach (Transform child in go.transform) Kill(child.gameObject, notify);
                foreach (Component c in go.components.ToList()) Kill(c, notify);
                go.destroyed = true;
                go.transform.parent = null;
                objects.Remove(go);
                return;
            }
            if (comp != null && notify && comp.awoken) Send(comp, "OnDestroy");
            obj.destroyed = true;
        }

        internal static void Resume(Coroutine co)
        {
            // Only destruction stops a coroutine here; in Unity, deactivating the owner's
            // GameObject also stops it.
            if (co.owner.destroyed) return;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(e); return; }
            if (!more) return;
            co.frame = Time.frameCount;
            // Every yielded value except WaitForEndOfFrame resumes on the next frame, whereas
            // Unity holds time-based yields for their duration.
            if (co.routine.Current is WaitForEndOfFrame) endOfFrame.Add(co);
            else waiting.Add(co);
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        /// <summary>Calls a message method by name (private ones too); an exception is printed, as Unity logs it.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            Type type = c.GetType();
            string key = type.FullName + "." + message + "/" + args.Length;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                }
                methods[key] = m;
            }
            if (m == null) return;
            try { m.Invoke(m.IsStatic ? null : c, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }
        static void Report(Exception e) { Console.Error.WriteLine("[exception] " + e); }
    }


    public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer }
    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, German, Unknown }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// Fixed values: isEditor is always true and platform always WindowsEditor, whatever the
        /// machine, while Unity reports the player it runs on.
        /// </summary>
        public static bool isEditor { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsEditor; } }
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static string dataPath = Path.GetFullPath("save");
        public static string version = "1.0";
        public static int targetFrameRate = -1;
        public static string loadedLevelName = "";
        public static void LoadLevel(string name) { Engine.RequestScene(name); }
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static int frameCount;
        /// <summary>
        /// Fixed at 1/60 and read-only here, unlike Unity's settable step with a default of 0.02.
        /// </summary>
        public static float fixedDeltaTime { get { return 1 / 60f; } }
        /// <summary>
        /// Each frame counts as 1/60 second times timeScale, unlike Unity, which measures real time
        /// between frames; at timeScale 0.5 a frame is 1/120 second.
        /// </summary>
        public static float deltaTime { get { return 1 / 60f * timeScale; } }
    }

    public enum KeyCode { None, Exclaim, A, D, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        /// <summary>The host presses or releases a key; GetKeyDown/GetKeyUp see it in the next frame only.</summary>
        public static void Press(KeyCode key, bool pressed)
        {
            (pressed ? down : up).Add(key);
        }
        internal static void Clear() { down.Clear(); up.Clear(); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }

    /// <summary>Kept as one JSON file in Application.dataPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file { get { return Path.Combine(Application.dataPath, "PlayerPrefs.json"); } }
        internal static void Load()
        {
            values = File.Exists(file)
                ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file))
                : new Dictionary<string, object>();
        }
        public static void Save()
        {
            Directory.CreateDirectory(Application.dataPath);
            File.WriteAllText(file, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
        /// <summary>
        /// Each change rewrites the whole file at once, whereas Unity writes to disk on Save or at
        /// quit.
        /// </summary>
        static void Set(string key, object value) { values[key] = value; Save(); }
        static T Get<T>(string key, T fallback)
        {
            object v;
            // A stored value of another type is converted, so GetInt on a stored 2.5 gives 2,
            // whereas Unity returns the fallback when the stored type differs.
            return values.TryGetValue(key, out v) ? (T)Convert.ChangeType(v, typeof(T)) : fallback;
        }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (values.Remove(key)) Save(); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string fallback) { return Get(key, fallback); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static float GetFloat(string key, float fallback) { return Get(key, fallback); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.RequestScene(name); }
    }
}
