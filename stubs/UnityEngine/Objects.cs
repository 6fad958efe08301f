// Plain stand-in for the Unity engine (not Unity's code): objects, components and transforms,
// with the members that the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// Holds objects, components and transforms. Each new GameObject registers itself in
    /// Engine.objects with a Transform. Instantiate copies an object through Engine.Clone and sends
    /// Awake to the copies. Transform keeps local position, scale and z angle, and works out world
    /// position and angle from its parent chain.
    /// </summary>
    public class Object {
        public string name;

        // A copy of the object with its components' field values and its children, awake at once.
        public static GameObject Instantiate(GameObject original) {
            var awake = new List<MonoBehaviour>();
            var copy = Engine.Clone(original, original.name + "(Clone)", null, awake);
            foreach (var b in awake) Engine.Call(b, "Awake");
            return copy;
        }

        /// <summary>
        /// Removes the object at once, unlike Unity, which destroys it after the current Update
        /// loop.
        /// </summary>
        public static void Destroy(GameObject obj) => Engine.Remove(obj);

        public static T[] FindObjectsOfType<T>() where T : Component =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, destroyed;
        public readonly Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && !Engine.loading) Engine.Call(b, "Awake");
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        /// <summary>
        /// Prints only x and y, unlike Unity, which prints all three components.
        /// </summary>
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00})");
    }

    public struct Quaternion {
        public Vector3 eulerAngles;
    }

    // Position and z angle follow the parent; the scale is the object's own.
    public class Transform : Component {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 localEuler;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        static float Norm(float angle) => (angle % 360 + 360) % 360;
        float ParentZ => parentTransform == null ? 0 : parentTransform.eulerAngles.z;

        static Vector3 Turn(Vector3 v, float degrees) {
            double a = degrees * Math.PI / 180, c = Math.Cos(a), s = Math.Sin(a);
            return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform newParent) {
            Vector3 pos = position, euler = eulerAngles;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = pos;
            eulerAngles = euler;
        }

        public Vector3 position {
            get {
                if (parentTransform == null) return localPosition;
                Vector3 p = parentTransform.position, d = Turn(localPosition, ParentZ);
                return new Vector3(p.x + d.x, p.y + d.y, p.z + d.z);
            }
            set {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 p = parentTransform.position;
                localPosition = Turn(new Vector3(value.x - p.x, value.y - p.y, value.z - p.z), -ParentZ);
            }
        }

        public Vector3 eulerAngles {
            get => new Vector3(localEuler.x, localEuler.y, Norm(ParentZ + localEuler.z));
            set => localEuler = new Vector3(value.x, value.y, Norm(value.z - ParentZ));
        }

        public Quaternion rotation {
            get => new Quaternion { eulerAngles = eulerAngles };
            set => eulerAngles = value.eulerAngles;
        }

        public void Rotate(float x, float y, float z) => localEuler = new Vector3(localEuler.x + x, localEuler.y + y, Norm(localEuler.z + z));

        internal void CopyFrom(Transform t) {
            localPosition = t.localPosition;
            localScale = t.localScale;
            localEuler = t.localEuler;
        }
    }
}
