// Stand-in for Unity, written for this game: the frame loop and the scene registry that the host
// drives. One frame is 0.02 s: Start, FixedUpdate, physics, Update, coroutines, then destroyed
// objects go and a requested scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public static class Engine {

        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(MonoBehaviour owner, IEnumerator body, int wake)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        internal static int frame;
        internal static int? pending;
        public static string scene;

        // Where sounds, logs and scene loads are printed
        public static Action<string> print = Console.WriteLine;

        // The host registers a builder per scene, in build order
        public static void AddScene(string name, Action build) {
            scenes.Add((name, build));
        }

        internal static int IndexOf(string name) {
            return scenes.FindIndex(s => s.name == name);
        }

        // Makes an object kept out of the scene, for Instantiate
        public static GameObject Prefab(string name) {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            prefabs[name] = prefab;
            return prefab;
        }

        // The active objects of the scene
        public static List<GameObject> Live() {
            return objects.Where(g => !g.dead && g.activeInHierarchy).ToList();
        }

        // The components of a type on the active objects
        internal static List<T> Components<T>() {
            return Live().SelectMany(g => g.components.OfType<T>()).ToList();
        }

        // Clears the scene, then builds the one at index
        public static void Load(int index) {
            objects.ForEach(g => g.dead = true);
            objects.Clear();
            prefabs.Clear();
            routines.Clear();
            Physics.touching.Clear();
            pending = null;
            scene = scenes[index].name;
            print("[scene] " + scene);
            scenes[index].build();
        }

        // Back to a new game with no prefs and no keys down, for the tests
        public static void Reset() {
            frame = 0;
            PlayerPrefs.values.Clear();
            Input.Clear();
            Application.hasQuit = false;
        }

        // Runs frames for that much game time
        public static void Run(float seconds) {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) {
                Frame();
            }
        }

        public static void Frame() {
            foreach (MonoBehaviour b in Components<MonoBehaviour>().Where(b => b.enabled && !b.started)) {
                b.started = true;
                Call(b, "Start");
            }
            Components<MonoBehaviour>().ForEach(b => Call(b, "FixedUpdate"));
            Physics.Step();
            Components<MonoBehaviour>().ForEach(b => Call(b, "Update"));
            foreach (var r in routines.ToList()) {
                if (r.owner.gameObject.dead) {
                    routines.Remove(r);
                }
                else if (r.wake <= frame) {
                    routines.Remove(r);
                    Resume(r.owner, r.body);
                }
            }
            Input.pressed.Clear();
            frame++;
            objects.RemoveAll(g => g.dead);
            if (pending != null) {
                Load(pending.Value);
            }
        }

        // Sends a message to the enabled behaviours of an active object
        internal static void Send(GameObject g, string message, object arg) {
            g.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, message, arg));
        }

        static void Call(MonoBehaviour b, string message, params object[] args) {
            if (!b.gameObject.dead && b.enabled && b.gameObject.activeInHierarchy && (b.started || message == "Start")) {
                MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                Guard(() => method?.Invoke(b, args));
            }
        }

        // An error in a script is printed and the game goes on, as in Unity
        static bool Guard(Func<object> step) {
            try {
                return step() is bool b && b;
            }
            catch (Exception e) {
                print("[error] " + (e.InnerException ?? e));
                return false;
            }
        }

        // Runs a coroutine to its next yield and sets when it wakes
        internal static void Resume(MonoBehaviour owner, IEnumerator body) {
            if (Guard(() => body.MoveNext())) {
                int wait = body.Current is WaitForSeconds w ? (int)Math.Ceiling(w.seconds / Time.deltaTime - 0.001) : 1;
                routines.Add((owner, body, frame + wait));
            }
        }
    }
}
