// Not Unity's API: the stand-in's own driver, doing what Unity's player loop and the editor's files
// do. The example registers the art, prefabs and scenes here, holds touches and keys, and steps
// frames; what each frame's GUI drew is left in Drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly List<string> Drawn = new List<string>();
        public static bool HasQuit;
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pending;
        internal static Vector2? touch;
        internal static KeyCode? key;
        internal static bool began;
        static readonly HashSet<(Rigidbody, Collider)> contacts = new HashSet<(Rigidbody, Collider)>();

        /// <summary>An empty engine: no objects, art, prefabs or scenes.</summary>
        public static void Reset() {
            Objects.Clear();
            Drawn.Clear();
            resources.Clear();
            scenes.Clear();
            contacts.Clear();
            pending = null;
            HasQuit = false;
        }

        /// <summary>What Resources.Load gives under the name; a GameObject leaves the scene as a prefab.</summary>
        public static void AddResource(string name, Object o) {
            resources[name] = o;
            if (o is GameObject prefab) prefab.unlist(false);
        }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>
        /// Holds a touch (pixels from the top left) or a key, or nothing, for some frames; it begins
        /// in the first of them. Stops when the game quits.
        /// </summary>
        public static void Hold(Vector2? touchAt, KeyCode? keyHeld, int frames) {
            touch = touchAt;
            key = keyHeld;
            began = true;
            for (int i = 0; i < frames && !HasQuit; i++) Frame();
            touch = null;
            key = null;
        }

        /// <summary>One frame in Unity's order.</summary>
        public static void Frame() {
            if (pending != null) {
                foreach (var o in Objects.ToList()) o.unlist(true);
                contacts.Clear();
                var build = scenes[pending];
                pending = null;
                build();
            }
            for (var todo = behaviours(false); todo.Count > 0; todo = behaviours(false)) {
                foreach (var b in todo) {
                    b.started = true;
                    send(b, "Start");
                }
            }
            physics();
            foreach (var b in behaviours(true)) send(b, "Update");
            Drawn.Clear();
            foreach (var b in behaviours(true)) send(b, "OnGUI");
            began = false;
        }

        /// <summary>Bodies move by their velocity; one within 1 unit of a collider gets OnTriggerEnter once.</summary>
        static void physics() {
            foreach (var body in Objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToList()) {
                body.transform.position += body.velocity * Time.deltaTime;
                var others = Objects.Where(o => o != body.gameObject).Select(o => o.GetComponent<Collider>());
                foreach (var other in others.Where(c => c != null).ToList()) {
                    if ((other.transform.position + body.transform.position * -1).magnitude > 1) contacts.Remove((body, other));
                    else if (contacts.Add((body, other))) {
                        foreach (var b in body.gameObject.components.OfType<MonoBehaviour>().ToList()) send(b, "OnTriggerEnter", other);
                    }
                }
            }
        }

        static List<MonoBehaviour> behaviours(bool started) {
            return Objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList();
        }

        /// <summary>Messages are found by name, private or public; an object destroyed this frame gets none.</summary>
        static void send(MonoBehaviour b, string message, params object[] args) {
            if (!b.gameObject) return;
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(b, args);
        }
    }
}
