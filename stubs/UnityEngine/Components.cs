// Plain stand-in for the Unity engine (not Unity's code): the components that the scripts use.
// Physics is plain boxes (see Engine.Physics); sound and animation only keep their state, and Play prints.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Rigidbody : Component {
        public Vector3 velocity;

        // Mass 1, no gravity of its own: the velocity changes by force x deltaTime.
        public void AddForce(Vector3 force) => AddForce(force.x, force.y, force.z);
        public void AddForce(float x, float y, float z) => velocity = new Vector3(velocity.x + x * Time.deltaTime, velocity.y + y * Time.deltaTime, velocity.z + z * Time.deltaTime);
    }

    public class Collider : Component {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Collision {
        public GameObject gameObject;
    }

    // Always orthographic: orthographicSize is half the height of the view.
    public class Camera : Component {
        public float orthographicSize = 2.5f;

        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 WorldToScreenPoint(Vector3 p) {
            float halfH = orthographicSize, halfW = halfH * Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x + halfW) / (2 * halfW) * Screen.width, (p.y - c.y + halfH) / (2 * halfH) * Screen.height, p.z - c.z);
        }
    }

    public class Animator : Component {
        public bool enabled = true;
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;

        internal override Component Clone() {
            var copy = (Animator)base.Clone();
            copy.parameters = new Dictionary<string, object>(parameters);
            return copy;
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    public class AudioClip : Object { }

    // Stands in for the speaker: Play prints the clip played and its volume.
    public class AudioSource : Component {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            Console.WriteLine($"[sound] {clip?.name} (volume {volume})");
        }

        public void Stop() => isPlaying = false;
    }
}
