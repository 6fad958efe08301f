// Plain stand-in for the Unity engine (not Unity's code): the host's side. The start builds scenes
// through SceneBuilder and drives Frame; messages go to the scripts by name, as Unity sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// Runs the scenes and frames. LoadScene clears all objects, invokes and contacts, builds the
    /// named scene through SceneBuilder and then sends Awake. Each Frame sets the input and
    /// advances Time.time by deltaTime. It sends Start to behaviours not yet started, runs one
    /// physics step and sends Update. It then calls the Invoke requests that are due, and at the
    /// end loads any scene that Application.LoadLevel queued.
    /// </summary>
    public static class Engine {
        public static Action<string> SceneBuilder;
        public static string scene;
        public static bool quit, justLoaded;
        internal static bool loading;
        internal static string pendingScene;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour b, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();

        // An object held outside the scene: neither found nor updated, only instantiated.
        public static GameObject Prefab(string name) {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void LoadScene(string name) {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            invokes.Clear();
            contacts.Clear();
            scene = name;
            loading = true;
            SceneBuilder(name);
            loading = false;
            // Awake goes to every behaviour, inactive ones too, unlike Unity, which wakes a
            // behaviour only when its object is first active.
            foreach (var b in Behaviours(objects)) Call(b, "Awake");
        }

        public static void Frame(bool mouse = false, bool escape = false) {
            Input.previousMouse = Input.mouse;
            Input.mouse = mouse;
            Input.escape = escape;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours(objects.Where(o => o.activeInHierarchy)).Where(b => !b.started)) {
                b.started = true;
                Call(b, "Start");
            }
            Physics();
            foreach (var b in Behaviours(objects.Where(o => o.activeInHierarchy))) {
                if (!b.gameObject.destroyed) Call(b, "Update");
            }
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList()) {
                invokes.Remove(due);
                if (!due.b.gameObject.destroyed) Call(due.b, due.method);
            }
            justLoaded = pendingScene != null;
            if (justLoaded) {
                string next = pendingScene;
                pendingScene = null;
                LoadScene(next);
            }
        }

        static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> from) => from.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        // An exception from a message is printed and the frame goes on, as in Unity's console.
        public static void Call(MonoBehaviour b, string method, params object[] args) {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try {
                m?.Invoke(b, args);
            } catch (TargetInvocationException e) {
                Console.WriteLine($"{b.GetType().Name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        static void Send(GameObject to, string method, object arg) {
            foreach (var b in Behaviours(new[] { to })) Call(b, method, arg);
        }

        internal static GameObject Clone(GameObject original, string name, Transform parent, List<MonoBehaviour> awake) {
            var copy = new GameObject(name) { active = original.active };
            copy.transform.parent = parent;
            copy.transform.CopyFrom(original.transform);
            foreach (var c in original.components.Where(c => !(c is Transform))) {
                var k = c.Clone();
                k.gameObject = copy;
                copy.components.Add(k);
                if (k is MonoBehaviour b) { b.started = false; awake.Add(b); }
            }
            foreach (var child in original.transform.children.ToList()) Clone(child.gameObject, child.gameObject.name, copy.transform, awake);
            return copy;
        }

        internal static void Remove(GameObject obj) {
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (var child in obj.transform.children.ToList()) Remove(child.gameObject);
        }

        // A box collider is its transform's box, turned by its z angle, taken here as the box around it.
        static (float x, float y, float hx, float hy) Box(Transform t) {
            double a = t.eulerAngles.z * Math.PI / 180, c = Math.Abs(Math.Cos(a)), s = Math.Abs(Math.Sin(a));
            float sx = Math.Abs(t.localScale.x) / 2, sy = Math.Abs(t.localScale.y) / 2;
            Vector3 p = t.position;
            return (p.x, p.y, (float)(c * sx + s * sy), (float)(s * sx + c * sy));
        }

        // Bodies move by their velocity; a body that overlaps a solid box is pushed out along the shallower
        // axis and that velocity component stopped; contacts and trigger overlaps that start send their messages.
        static void Physics() {
            var cols = objects.Where(o => o.activeInHierarchy && o.GetComponent<Collider>() != null).ToList();
            foreach (var body in cols.Select(o => o.rigidbody).Where(r => r != null)) {
                Vector3 p = body.transform.position, v = body.velocity;
                body.transform.position = new Vector3(p.x + v.x * Time.deltaTime, p.y + v.y * Time.deltaTime, p.z + v.z * Time.deltaTime);
            }
            var now = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < cols.Count; i++) {
                for (int j = i + 1; j < cols.Count; j++) {
                    GameObject a = cols[i], b = cols[j];
                    if (a.destroyed || b.destroyed || (a.rigidbody == null && b.rigidbody == null)) continue;
                    var ba = Box(a.transform);
                    var bb = Box(b.transform);
                    float dx = ba.hx + bb.hx - Math.Abs(ba.x - bb.x), dy = ba.hy + bb.hy - Math.Abs(ba.y - bb.y);
                    if (dx <= 0 || dy <= 0) continue;
                    now.Add((a, b));
                    Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
                    bool trigger = ca.isTrigger || cb.isTrigger;
                    if (!trigger) {
                        var body = a.rigidbody != null ? a : b;
                        int away = body == a ? 1 : -1;
                        Vector3 p = body.transform.position, v = body.rigidbody.velocity;
                        if (dx < dy) { p.x += away * Math.Sign(ba.x - bb.x) * dx; v.x = 0; } else { p.y += away * Math.Sign(ba.y - bb.y) * dy; v.y = 0; }
                        body.transform.position = p;
                        body.rigidbody.velocity = v;
                    }
                    // A pair sends its Enter message only in the frame in which the overlap
                    // starts; no Stay or Exit messages are sent, unlike Unity.
                    if (contacts.Contains((a, b))) continue;
                    if (trigger) {
                        Send(a, "OnTriggerEnter", cb);
                        Send(b, "OnTriggerEnter", ca);
                    } else {
                        Send(a, "OnCollisionEnter", new Collision { gameObject = b });
                        Send(b, "OnCollisionEnter", new Collision { gameObject = a });
                    }
                }
            }
            contacts = now;
        }
    }
}
