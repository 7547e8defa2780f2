// Stand-in for Unity, written for this game: input, saved prefs, logging, sound and the other
// small parts the scripts touch. Sounds and logs print a line; there is no rendering.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

    public enum KeyCode { F }

    // Keys and buttons by Unity's lower-case names; the host presses, holds and releases them
    public static class Input {

        internal static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly HashSet<string> held = new HashSet<string>();

        public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLower());
        public static bool GetKey(string name) => held.Contains(name) || pressed.Contains(name);
        public static bool GetKeyDown(string name) => pressed.Contains(name);
        public static bool GetButton(string name) => GetKey(name);

        // Down for the next frame only
        public static void Press(string name) => pressed.Add(name);

        public static void Hold(string name) {
            pressed.Add(name);
            held.Add(name);
        }

        public static void Release(string name) => held.Remove(name);

        internal static void Clear() {
            pressed.Clear();
            held.Clear();
        }
    }

    // Ints, floats and strings; saved to the file the host names, and read back from it
    public static class PlayerPrefs {

        public static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static string path {
            get { return file; }
            set {
                file = value;
                foreach (string[] line in File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t', 3)) : new string[0][]) {
                    values[line[0]] = line[1] == "Int32" ? int.Parse(line[2]) : line[1] == "Single" ? float.Parse(line[2]) : (object)line[2];
                }
            }
        }

        public static int GetInt(string key) => values.GetValueOrDefault(key) is int i ? i : 0;
        public static float GetFloat(string key) => values.GetValueOrDefault(key) is float f ? f : 0;
        public static string GetString(string key) => values.GetValueOrDefault(key) as string ?? "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll() {
            values.Clear();
            Save();
        }

        static void Set(string key, object value) {
            values[key] = value;
            Save();
        }

        // Writes every value to the file, when the host has named one
        static void Save() {
            if (file != null) {
                File.WriteAllLines(file, values.Select(v => v.Key + "\t" + v.Value.GetType().Name + "\t" + v.Value));
            }
        }
    }

    public static class Debug {
        public static void Log(object message) => Engine.print("[log] " + message);
    }

    public static class Application {

        public static bool hasQuit;

        public static void Quit() {
            hasQuit = true;
            Engine.print("[quit]");
        }
    }

    public class AudioSource : Behaviour {
        public void Play() => Engine.print("[sound] " + gameObject.name);
    }

    public class Animator : Behaviour {

        Dictionary<string, bool> bools;

        public void SetBool(string name, bool value) => (bools ??= new Dictionary<string, bool>())[name] = value;
    }

    public class Renderer : Component {
        public Material sharedMaterial;
    }

    public class Material : Object {
    }

    public class Sprite : Object {
    }

    public class ParticleSystem : Component {
    }
}
