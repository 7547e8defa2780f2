// Stand-in for Unity, written for this game: objects, components, behaviours and coroutines.
// Only the members that the game's scripts, the host and the tests call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Object {

        public string name;

        // True once the object is destroyed
        internal virtual bool Gone => false;

        // A destroyed object, or a component of one, compares equal to null, as in Unity
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Gone;

        // Removes the object and its children at the end of the frame
        public static void Destroy(Object obj) {
            ((GameObject)obj).Kill();
        }

        // Puts an active copy of an object, or of a component's object, into the scene
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            GameObject from = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            foreach (Component c in from.components.Skip(1)) {
                copy.Add(c.Copy());
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is Component ? (T)(object)copy.components[from.components.IndexOf(original as Component)] : (T)(object)copy;
        }
    }

    public class GameObject : Object {

        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal bool dead;
        internal readonly List<Component> components = new List<Component>();
        internal override bool Gone => dead;

        // A new object goes into the open scene
        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        // The names from the root down, as "Canvas/EndScreen/Restart"
        public string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

        // Finds an active scene object by name, or "A/B" for B whose parent is A
        public static GameObject Find(string name) {
            return Engine.objects.FirstOrDefault(g => !g.dead && g.activeInHierarchy && ("/" + g.path).EndsWith("/" + name));
        }

        public void SetActive(bool value) {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T();
            Add(c);
            return c;
        }

        public T GetComponent<T>() {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() {
            return components.OfType<T>().ToArray();
        }

        internal void Add(Component c) {
            c.gameObject = this;
            components.Add(c);
        }

        internal void Kill() {
            dead = true;
            foreach (Transform child in transform.children) {
                child.gameObject.Kill();
            }
        }
    }

    public class Component : Object {

        public GameObject gameObject;
        internal override bool Gone => gameObject.dead;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        internal Component Copy() {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component {

        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent {
            get { return parentTransform; }
            set {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        // Moves along the object's own axes
        public void Translate(float x, float y, float z) {
            position = position + rotation * new Vector3(x, y, z);
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {

        internal bool started;

        // Runs the routine to its first yield now, the rest as its waits end
        public void StartCoroutine(IEnumerator routine) {
            Engine.Resume(this, routine);
        }
    }

    public class WaitForSeconds {

        internal readonly float seconds;

        public WaitForSeconds(float seconds) {
            this.seconds = seconds;
        }
    }
}
