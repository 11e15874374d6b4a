// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which
// can't be had here. It holds only the members that src/, the game's own classes and the host example
// call: game objects in a hierarchy with components and Unity's messages called by name, frames of
// 1/60 s paced to the clock, coroutines, boxes moved by their Rigidbody2D, scene loads, sounds printed
// and PlayerPrefs kept in a file. It draws nothing; Engine is the part that the host example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
    public class HideInInspector : Attribute { }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Color {
        public float r, g, b;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
    }

    public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Unknown }

    public static class Application {
        /// <summary>
        /// Nothing reads this in the stub; frames are always paced at deltaTime, whereas Unity uses
        /// it to aim for that rate.
        /// </summary>
        public static int targetFrameRate;
        public static void Quit() { Engine.quit = true; }
        // The language of the machine's locale (LANG), as a phone's system language.
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage l) ? l : SystemLanguage.Unknown;
    }

    public static class Time {
        /// <summary>
        /// deltaTime stays fixed here, while Unity measures each frame's real length.
        /// </summary>
        public static float deltaTime = 1f / 60, time, timeScale = 1;
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class Object {
        public virtual string name { get; set; }
        /// <summary>
        /// Only a GameObject can be destroyed here; passing a component throws an
        /// InvalidCastException, while Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
        public static Object FindObjectOfType(Type type) =>
            Engine.All().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public int layer;
        internal List<Component> components = new List<Component>();
        internal bool kept, dead;

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Engine.roots.Add(this);
        }
        public Transform transform => (Transform)components[0];
        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b) Engine.Send(b, "Awake");
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        // A name with '/' is a path that ends at the object, as in Unity.
        public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.Path().EndsWith("/" + name));
        /// <summary>
        /// An unknown tag gives an empty array here, whereas Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.All().Where(g => g.tag == tag).ToArray();
        string Path() => (transform.parent == null ? "" : transform.parent.gameObject.Path()) + "/" + name;
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component {
        /// <summary>
        /// These are plain fields, so the z angle is never wrapped: two turns of 270 give 540.
        /// Unity reports euler angles within 0 to 360.
        /// </summary>
        public Vector3 localPosition, localEulerAngles;
        internal List<Transform> children = new List<Transform>();
        Transform up_;

        public Transform parent {
            get => up_;
            set {
                if (up_ == null) Engine.roots.Remove(gameObject); else up_.children.Remove(this);
                up_ = value;
                if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
            }
        }
        public Vector3 position {
            // Positions are parent plus local offset, ignoring the parent's rotation and scale,
            // which Unity applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Vector3 up => TransformDirection(new Vector3(0, 1, 0));
        public Vector3 TransformDirection(Vector3 d) {
            double a = Angle() * Math.PI / 180;
            return new Vector3((float)(d.x * Math.Cos(a) - d.y * Math.Sin(a)), (float)(d.x * Math.Sin(a) + d.y * Math.Cos(a)), d.z);
        }
        float Angle() => localEulerAngles.z + (parent == null ? 0 : parent.Angle());
        /// <summary>
        /// Only a direct child's name matches here; Unity's Transform.Find also accepts a path with
        /// '/'.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public Transform FindChild(string n) => Find(n);
        internal bool Under(Transform t) => this == t || (parent != null && parent.Under(t));
    }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Component {
        internal bool started;
        List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

        public static void print(object message) { Debug.Log(message); }
        // As in Unity, the coroutine runs at once up to its first yield.
        public void StartCoroutine(IEnumerator routine) {
            Engine.Guard(() => {
                // Only WaitForSeconds delays. Any other yielded value, a nested IEnumerator
                // included, counts as no wait, and is not run as Unity would run it.
                if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            });
        }
        public void StopAllCoroutines() { routines.Clear(); }
        internal void Resume() {
            foreach (var r in routines.ToList()) {
                if (r.at <= Time.time + 0.001f && !gameObject.dead && routines.Remove(r)) StartCoroutine(r.routine);
            }
        }
    }

    public class Camera : Component { public Color backgroundColor; }
    public class SpriteRenderer : Component { public bool flipX; }

    public class Animator : Component {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioClip : Object { }
    public class AudioSource : Component {
        public AudioClip clip;
        /// <summary>
        /// A null clip throws here, whereas Unity plays nothing.
        /// </summary>
        public void Play() { Console.WriteLine("sound: " + clip.name); }
    }

    public static class Resources {
        // The game's art and sounds are not here: each is a blank one with the name asked for.
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        // Unity's default force mode: one physics step of 0.02 s on a mass of 1.
        public void AddForce(Vector2 force) { velocity += force * 0.02f; }
    }

    public class Collider2D : Component { public bool isTrigger; }

    public class BoxCollider2D : Collider2D {
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// The box ignores the transform's scale and rotation and any collider offset; Unity's
        /// bounds include them.
        /// </summary>
        internal Vector2 Min => new Vector2(transform.position.x - size.x / 2, transform.position.y - size.y / 2);
        internal Vector2 Max => new Vector2(transform.position.x + size.x / 2, transform.position.y + size.y / 2);
        internal bool Touches(BoxCollider2D o, float slack) =>
            Min.x < o.Max.x + slack && o.Min.x < Max.x + slack && Min.y < o.Max.y + slack && o.Min.y < Max.y + slack;
        internal bool HasBody() {
            for (Transform t = transform; t != null; t = t.parent) if (t.GetComponent<Rigidbody2D>() != null) return true;
            return false;
        }
        // Liang-Barsky: does the segment from s to e cross the box?
        internal bool Cuts(Vector2 s, Vector2 e) {
            float[] p = { s.x - e.x, e.x - s.x, s.y - e.y, e.y - s.y };
            float[] q = { s.x - Min.x, Max.x - s.x, s.y - Min.y, Max.y - s.y };
            float t0 = 0, t1 = 1;
            for (int i = 0; i < 4; i++) {
                if (p[i] == 0) { if (q[i] < 0) return false; continue; }
                if (p[i] < 0) t0 = Math.Max(t0, q[i] / p[i]); else t1 = Math.Min(t1, q[i] / p[i]);
            }
            return t0 <= t1;
        }
    }

    public class Collision2D {
        public Transform transform;
    }

    public struct RaycastHit2D {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class LayerMask {
        static List<string> names = new List<string> { "Default" };
        public static int NameToLayer(string name) {
            // An unknown name is added as a new layer here, whereas Unity returns -1.
            if (!names.Contains(name)) names.Add(name);
            return names.IndexOf(name);
        }
        public static int GetMask(params string[] layerNames) => layerNames.Sum(n => 1 << NameToLayer(n));
    }

    public static class Physics2D {
        /// <summary>
        /// The first box in hierarchy order is returned, not the one nearest the start as in Unity.
        /// </summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask) =>
            new RaycastHit2D { collider = Engine.Boxes().FirstOrDefault(b => (layerMask & 1 << b.gameObject.layer) != 0 && b.Cuts(start, end)) };
    }

    public static class JsonUtility {
        static JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), fields);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, fields);
    }

    // Kept in the file PlayerPrefs.json of the folder the game runs in.
    public static class PlayerPrefs {
        const string File = "PlayerPrefs.json";
        static Dictionary<string, string> prefs;
        static Dictionary<string, string> Prefs => prefs ??= System.IO.File.Exists(File)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static string GetString(string key) => Prefs.TryGetValue(key, out string v) ? v : "";
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static void Save() { System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs)); }
    }

    public static class Social {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }

    // The engine's own loop, which the host example drives: it builds the scenes (build) and runs the frames.
    public static class Engine {
        public static string[] scenes;
        public static Action<string> build;
        public static string scene;
        public static bool quit;
        internal static List<GameObject> roots = new List<GameObject>();
        internal static HashSet<GameObject> doomed = new HashSet<GameObject>();
        internal static string next;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static Stopwatch clock = Stopwatch.StartNew();
        static double due;

        public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(Tree);
        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));
        public static IEnumerable<MonoBehaviour> Behaviours() => All().SelectMany(g => g.components.OfType<MonoBehaviour>());
        internal static IEnumerable<BoxCollider2D> Boxes() => All().SelectMany(g => g.components.OfType<BoxCollider2D>());

        // A message goes to a method of that name whatever its access; an exception in it is printed
        // and the frame goes on.
        public static void Send(MonoBehaviour b, string message, params object[] args) {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (!b.gameObject.dead && m != null && m.GetParameters().Length == args.Length) Guard(() => m.Invoke(b, args));
        }
        internal static void Guard(Action a) {
            try {
                a();
            } catch (Exception e) {
                e = (e as TargetInvocationException)?.InnerException ?? e;
                Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
            }
        }

        // input is what the player did this frame: as Unity's event system, it acts after Start.
        public static void Frame(Action input = null) {
            due = Math.Max(due, clock.Elapsed.TotalSeconds) + Time.deltaTime;
            Thread.Sleep(TimeSpan.FromSeconds(Math.Max(0, due - clock.Elapsed.TotalSeconds)));
            List<MonoBehaviour> all = Behaviours().ToList();
            foreach (MonoBehaviour b in all.Where(b => !b.started)) {
                b.started = true;
                Send(b, "Start");
            }
            Physics();
            input?.Invoke();
            foreach (MonoBehaviour b in all) Send(b, "Update");
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in all) b.Resume();
            Sweep();
            if (next != null) Load();
        }

        static void Sweep() {
            foreach (GameObject g in doomed.ToList()) {
                if (g.transform.parent == null) roots.Remove(g); else g.transform.parent.children.Remove(g.transform);
                foreach (GameObject d in Tree(g)) d.dead = true;
            }
            doomed.Clear();
        }

        // The roots not kept by DontDestroyOnLoad go, the scene is built, then every behaviour, old
        // and new, gets OnLevelWasLoaded (not on the first scene), before the new ones' Start.
        static void Load() {
            bool first = scene == null;
            scene = next;
            next = null;
            doomed.UnionWith(roots.Where(g => !g.kept));
            Sweep();
            build(scene);
            Sweep();
            if (!first) foreach (MonoBehaviour b in Behaviours().ToList()) Send(b, "OnLevelWasLoaded", Array.IndexOf(scenes, scene));
        }

        // Each body falls under gravity and moves by its velocity, one axis at a time; a solid box
        // stops against another (on landing or under a ceiling, sideways too). Boxes that first
        // touch, where one has a body, get Unity's messages.
        static void Physics() {
            List<BoxCollider2D> boxes = Boxes().ToList();
            foreach (Rigidbody2D rb in All().SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList()) {
                rb.velocity.y -= 9.81f * Time.deltaTime;
                Move(rb, boxes, new Vector3(rb.velocity.x * Time.deltaTime, 0, 0));
                Move(rb, boxes, new Vector3(0, rb.velocity.y * Time.deltaTime, 0));
            }
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++) {
                for (int j = i + 1; j < boxes.Count; j++) {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!(a.HasBody() || b.HasBody()) || a.transform.Under(b.transform) || b.transform.Under(a.transform) || !a.Touches(b, 0.01f)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
                    foreach (var (c, other) in new[] { (a, b), (b, a) }) {
                        // Messages go only to the collider's own object; Unity also sends them to
                        // the object holding the attached Rigidbody2D.
                        foreach (MonoBehaviour m in c.gameObject.components.OfType<MonoBehaviour>().ToList()) {
                            if (a.isTrigger || b.isTrigger) Send(m, "OnTriggerEnter2D", other);
                            else Send(m, "OnCollisionEnter2D", new Collision2D { transform = other.transform });
                        }
                    }
                }
            }
            touching = now;
        }

        static void Move(Rigidbody2D rb, List<BoxCollider2D> boxes, Vector3 step) {
            Transform t = rb.transform;
            t.position += step;
            BoxCollider2D own = rb.GetComponent<BoxCollider2D>();
            if (own == null || own.isTrigger) return;
            foreach (BoxCollider2D o in boxes.Where(o => !o.isTrigger && !o.transform.Under(t) && own.Touches(o, -0.0001f))) {
                Vector3 p = t.position;
                if (step.x != 0) {
                    p.x = step.x > 0 ? o.Min.x - own.size.x / 2 : o.Max.x + own.size.x / 2;
                    rb.velocity.x = 0;
                } else {
                    p.y = step.y > 0 ? o.Min.y - own.size.y / 2 : o.Max.y + own.size.y / 2;
                    rb.velocity = new Vector2(0, 0);
                }
                t.position = p;
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms {
    public interface ILocalUser { void Authenticate(Action<bool> callback); }
    public interface ISocialPlatform {
        ILocalUser localUser { get; }
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // As in Unity, the scene changes at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.next = sceneName; }
    }
}

namespace UnityEngine.UI {
    public class Text : Component { public string text = ""; }
    public class InputField : Component {
        string value = "";
        public string text { get => value; set => this.value = value ?? ""; }
    }
}
