// A plain stand-in for the Unity engine, which can't be had here: only the members that this
// project, its example and its tests call, each doing what the engine does for that call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;

        // A destroyed object equals null and converts to false, as in the engine.
        public static bool operator == (Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals (a, b);
        public static bool operator != (Object a, Object b) => !(a == b);
        public static implicit operator bool (Object o) => o != null;
        public override bool Equals (object o) => o is Object other && this == other;
        public override int GetHashCode () => base.GetHashCode ();

        /// <summary>
        /// A component passed in gives null here and then an exception, whereas Unity clones the
        /// component's whole object and returns the matching copy.
        /// </summary>
        public static T Instantiate<T> (T original, Transform parent) where T : Object => (original as GameObject).Clone (parent) as T;
        /// <summary>
        /// Both casts below throw for a component, whereas Unity's Destroy removes just that
        /// component and DontDestroyOnLoad keeps the component's object.
        /// </summary>
        public static void Destroy (Object o) => Host.doomed.Add ((GameObject) o);
        public static void DestroyImmediate (Object o) => ((GameObject) o).Kill ();
        public static void DontDestroyOnLoad (Object o) => ((GameObject) o).keep = true;
    }

    public class GameObject : Object {
        public Transform transform;
        public bool activeSelf = true;
        internal bool keep;
        internal readonly List<Behaviour> components = new List<Behaviour> ();

        public GameObject (string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add (this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only this object's own components get OnEnable or OnDisable here, unlike Unity, which
        /// also notifies the components of active children.
        /// </summary>
        public void SetActive (bool value) {
            if (value == activeSelf) return;
            activeSelf = value;
            foreach (var b in components.ToArray ()) {
                if (value) b.Wake ();
                else if (b.awake && b.enabled) b.Call ("OnDisable");
            }
        }

        public T AddComponent<T> () where T : Behaviour, new () {
            var b = new T { gameObject = this };
            components.Add (b);
            // A scene's objects wake once all of them are created and set.
            if (Host.loading != null) Host.loading.Add (b);
            else b.Wake ();
            return b;
        }

        public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

        // How the host fires animation events.
        public void SendMessage (string methodName) {
            // A method that no component has is silently skipped, unlike Unity, which by default
            // logs an error when a message has no receiver.
            foreach (var b in components.ToArray ()) b.Call (methodName);
        }

        internal GameObject Clone (Transform parent) {
            var clone = new GameObject (name) { activeSelf = activeSelf };
            clone.transform.localScale = transform.localScale;
            clone.transform.parent = parent;
            foreach (var child in transform.children) child.gameObject.Clone (clone.transform);
            foreach (var b in components) {
                var copy = b.Copy ();
                copy.gameObject = clone;
                copy.awake = copy.started = false;
                clone.components.Add (copy);
            }
            foreach (var b in clone.components.ToArray ()) b.Wake ();
            return clone;
        }

        internal void Kill () {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray ()) child.gameObject.Kill ();
            foreach (var b in components.ToArray ()) {
                if (b.awake && b.enabled && activeInHierarchy) b.Call ("OnDisable");
                if (b.awake) b.Call ("OnDestroy");
                b.destroyed = true;
            }
            destroyed = true;
            transform.parent = null;
            Host.objects.Remove (this);
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T> () => gameObject.GetComponent<T> ();
    }

    public class Behaviour : Component {
        public bool enabled = true;
        internal bool awake, started;

        internal void Call (string method) => GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
        internal Behaviour Copy () => (Behaviour) MemberwiseClone ();

        internal void Wake () {
            if (!gameObject.activeInHierarchy) return;
            if (!awake) {
                awake = true;
                Call ("Awake");
            }
            if (enabled) Call ("OnEnable");
        }
    }

    public class MonoBehaviour : Behaviour {
        /// <summary>
        /// Routines here stop only when their owner is destroyed, whereas Unity also stops them
        /// when the owner's object is deactivated.
        /// </summary>
        public void StartCoroutine (IEnumerator routine) {
            var r = new Routine { owner = this, steps = routine };
            Host.routines.Add (r);
            r.Next ();
        }
    }

    class Routine {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public float at;

        public void Next () {
            if (steps.MoveNext ()) at = Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
            else Host.routines.Remove (this);
        }
    }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds (float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        internal readonly List<Transform> children = new List<Transform> ();
        Transform parentTransform;

        /// <summary>
        /// Unlike Unity, whose parent setter keeps the world position, rotation and scale by
        /// changing the local values, this setter leaves every local value unchanged.
        /// </summary>
        public Transform parent {
            get => parentTransform;
            set {
                parentTransform?.children.Remove (this);
                parentTransform = value;
                value?.children.Add (this);
            }
        }

        public Vector3 lossyScale {
            get {
                if (parent == null) return localScale;
                var p = parent.lossyScale;
                return new Vector3 (p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild (int index) => children[index];

        /// <summary>
        /// The space argument is ignored and the angles add up without wrapping, so z can pass 360,
        /// unlike Unity, which reports angles from 0 to 360.
        /// </summary>
        public void Rotate (Vector3 eulers, Space relativeTo) {
            localEulerAngles = new Vector3 (localEulerAngles.x + eulers.x, localEulerAngles.y + eulers.y, localEulerAngles.z + eulers.z);
        }
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 one => new Vector3 (1, 1, 1);
        public static Vector3 forward => new Vector3 (0, 0, 1);
        public static Vector3 operator * (Vector3 v, float f) => new Vector3 (v.x * f, v.y * f, v.z * f);
        /// <summary>
        /// This comparison is exact, unlike Unity, whose Vector3 equality allows a tiny tolerance.
        /// </summary>
        public static bool operator == (Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals (object o) => o is Vector3 v && this == v;
        public override int GetHashCode () => (x, y, z).GetHashCode ();
        public override string ToString () => $"({x}, {y}, {z})";
    }

    public enum Space { World, Self }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Application {
        public static int targetFrameRate = -1;
    }

    public static class Debug {
        // The editor's pause: nothing in a built game.
        public static void Break () { }
    }

    public class Camera : Behaviour { }
    public class AudioClip : Object { }
    public class Material : Object { }
    public class Sprite : Object { }

    public class Animator : Behaviour {
        public string trigger;

        public void SetTrigger (string name) {
            trigger = name;
            Console.WriteLine ($"  animator {gameObject.name}: trigger {name}");
        }
    }

    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool playOnAwake = true;
        public bool isPlaying;

        void Awake () {
            if (playOnAwake && clip != null) Play ();
        }

        public void Play () {
            // isPlaying stays true until Stop, whereas in Unity it turns false when a non-looping
            // clip ends.
            isPlaying = true;
            Sound (clip);
        }

        public void Stop () => isPlaying = false;
        public void PlayOneShot (AudioClip clip) => Sound (clip);

        // The stand-in's loudspeaker.
        void Sound (AudioClip played) => Console.WriteLine ($"  sound {played.name} at {transform.position}, volume {volume}");

        /// <summary>
        /// The one-shot object is never destroyed here, while Unity removes it after the clip has
        /// played.
        /// </summary>
        public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) {
            var one = new GameObject ("One shot audio");
            one.transform.position = position;
            var source = one.AddComponent<AudioSource> ();
            source.clip = clip;
            source.volume = volume;
            source.Play ();
        }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute (string tooltip) { } }
    public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    // The engine's part: the scenes in build order, and the frames.
    public static class Host {
        internal static readonly List<GameObject> objects = new List<GameObject> ();
        internal static readonly List<GameObject> doomed = new List<GameObject> ();
        internal static readonly List<Routine> routines = new List<Routine> ();
        internal static readonly List<(string name, Action create)> scenes = new List<(string, Action)> ();
        internal static List<Behaviour> loading;
        internal static int? pendingScene;
        internal static Scene activeScene;

        public static void AddScene (string name, Action create) => scenes.Add ((name, create));

        // Plays one frame of the given length, then ends it: deferred destroys, then a pending scene load.
        public static void Frame (float deltaTime) {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var waiting = routines.ToArray ();
            foreach (var g in objects.ToArray ()) {
                foreach (var b in g.components.ToArray ()) {
                    if (b.destroyed || !b.awake || !b.enabled || !g.activeInHierarchy) continue;
                    if (!b.started) {
                        b.started = true;
                        b.Call ("Start");
                    }
                    b.Call ("Update");
                }
            }
            foreach (var r in waiting) {
                if (r.owner.destroyed) routines.Remove (r);
                else if (Time.time >= r.at) r.Next ();
            }
            foreach (var g in doomed.ToArray ()) g.Kill ();
            doomed.Clear ();
            if (pendingScene is int index) {
                pendingScene = null;
                foreach (var g in objects.ToArray ()) {
                    if (g.transform.parent == null && !g.keep) g.Kill ();
                }
                activeScene = new Scene { name = scenes[index].name, buildIndex = index };
                loading = new List<Behaviour> ();
                scenes[index].create ();
                var created = loading;
                loading = null;
                foreach (var b in created) b.Wake ();
            }
        }

        // An empty world with no scenes, for each test.
        public static void Reset () {
            foreach (var g in objects.ToArray ()) g.Kill ();
            doomed.Clear ();
            routines.Clear ();
            scenes.Clear ();
            pendingScene = null;
            Time.time = 0;
        }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager {
        public static void LoadScene (int sceneBuildIndex) => Host.pendingScene = sceneBuildIndex;
        public static void LoadScene (string sceneName) => LoadScene (Host.scenes.FindIndex (s => s.name == sceneName));
        public static Scene GetActiveScene () => Host.activeScene;
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Sprite sprite; }
    public class Outline : Behaviour { }
}

// Sound.cs imports it; nothing in it is called.
namespace UnityEngine.Audio { }
