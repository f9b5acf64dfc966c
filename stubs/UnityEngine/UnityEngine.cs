// Stand-in for the Unity engine, which no registry serves. It holds only the members that the
// game's scripts and the start (example/) call: a list of the live scene's objects, cloning, box
// raycasts, input set by the start, and labels and sounds kept or printed as text. It renders
// nothing, simulates no physics and plays no sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;

        // Clones the object with its tag and its components' field values into the live scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            GameObject o = (GameObject)original;
            GameObject c = new GameObject(o.name + "(Clone)") { tag = o.tag };
            c.transform.position = position;
            c.transform.rotation = rotation;
            foreach (Component k in o.components) {
                Component m = (Component)k.MemberwiseClone();
                m.gameObject = c;
                c.components.Add(m);
            }
            GameObject.scene.Add(c);
            return c;
        }

        public static void Destroy(Object obj) {
            GameObject.scene.Remove((GameObject)obj);
        }
    }

    public class GameObject : Object {
        // The live scene's objects, in the order they came in.
        public static List<GameObject> scene = new List<GameObject>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; }
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        // Calls the method of that name, public or not, on each MonoBehaviour of the object.
        public void SendMessage(string methodName, object value) {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) {
                MethodInfo m = b.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component { }
    public class Collider : Component { }

    public class AudioSource : Component {
        public void Play() { Console.WriteLine("play " + gameObject.name); }
    }

    public class Camera : Component {
        public static Camera main;
        // The cursor is locked to the screen's centre, so every ray runs along the camera's forward.
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }

    public class Transform {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 forward = new Vector3(0f, 0f, 1f);
    }

    public class Collision {
        public GameObject gameObject;
    }

    public struct RaycastHit {
        public Vector3 point;
        public Transform transform;
        public Collider collider;
    }

    public struct Ray {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            this.direction = direction * (1f / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z));
        }
    }

    public static class Physics {
        // Each live object with a Collider is a box of its scale around its position; the nearest
        // one that the ray enters within maxDistance is hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            foreach (GameObject g in GameObject.scene) {
                Collider c = g.GetComponent<Collider>();
                if (c == null || !g.activeSelf) continue;
                float near = 0f, far = best;
                for (int i = 0; i < 3 && near <= far; i++) {
                    float o = ray.origin[i], d = ray.direction[i];
                    float lo = g.transform.position[i] - g.transform.localScale[i] / 2, hi = lo + g.transform.localScale[i];
                    if (d == 0) { if (o < lo || o > hi) near = far + 1; continue; }
                    near = Math.Max(near, Math.Min((lo - o) / d, (hi - o) / d));
                    far = Math.Min(far, Math.Max((lo - o) / d, (hi - o) / d));
                }
                if (near <= far) {
                    best = near;
                    found = true;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, transform = g.transform, collider = c };
                }
            }
            return found;
        }
    }

    public enum KeyCode { Escape }
    public enum CursorLockMode { None, Locked, Confined }

    public static class Input {
        // This frame's input, set by the start and cleared after each frame.
        public static HashSet<string> keys = new HashSet<string>();
        public static float scroll;
        public static bool click;
        public static Vector3 mousePosition => new Vector3(Screen.width / 2, Screen.height / 2, 0f);

        public static bool GetKeyDown(string name) => keys.Contains(name);
        public static bool GetKey(string name) => keys.Contains(name);
        public static bool GetKey(KeyCode key) => keys.Contains(key.ToString().ToLower());
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scroll : 0f;
        public static bool GetMouseButtonDown(int button) => button == 0 && click;
        public static void Clear() { keys.Clear(); scroll = 0f; click = false; }
    }

    public static class Application {
        public static string loadedLevelName;
        public static bool hasQuit;
        public static void LoadLevel(string name) { loadedLevelName = name; Console.WriteLine("load " + name); }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
        public static void Quit() { hasQuit = true; Console.WriteLine("quit"); }
    }

    public static class Cursor {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Screen {
        public static int width = 1920, height = 1080;
    }

    public static class Time {
        public static float timeSinceLevelLoad;
    }

    public static class Random {
        static System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        // The int form leaves out max.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // Keeps the three Euler angles it was made from.
    public struct Quaternion {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color green => new Color(0f, 1f, 0f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color black => new Color(0f, 0f, 0f, 1f);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class GUIStyleState {
        public Color textColor = Color.black;
    }

    public class GUIStyle {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI {
        public static Color color = Color.white;
        // Each label drawn since the start last cleared them.
        public static List<string> labels = new List<string>();
        public static void Label(Rect position, string text, GUIStyle style) {
            labels.Add($"\"{text}\" at ({position.x}, {position.y}) {style.normal.textColor} size {style.fontSize}");
        }
    }

    // Kept in a small text file, PlayerPrefs.txt in the working folder, read back on the next run.
    public static class PlayerPrefs {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void Save() { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
    }
}
