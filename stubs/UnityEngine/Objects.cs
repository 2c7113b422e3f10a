// A stand-in for the Unity engine, not the engine itself: its objects, its scene and the frame
// loop that runs the game's scripts, with just the members that the scripts in src/ and the host
// in example/ call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Clones the object with copies of its components into the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                // Components are copied shallowly, their started flag included, and the rotation
                // argument is ignored. Unity applies the rotation, clones child objects too and
                // calls Start on every new instance.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy;
        }

        /// <summary>Removes the object from the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject may be passed here; Unity also destroys a single component.
            Engine.doomed.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.Scene.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable is sent, as Unity would send.
            activeSelf = value;
        }

        /// <summary>A RectTransform takes the place of the object's Transform.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform && components.Count > 0) components[0] = component;
            else components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// This is a world position kept apart from the parent's, so unlike Unity, moving a parent
        /// does not move its children.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    /// <summary>
    /// The engine's own part: the scenes the host registers, the loaded scene's objects, and the
    /// frame step that runs the scripts on them, calling their messages by name as Unity does.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        public static readonly List<GameObject> Scene = new List<GameObject>();
        public static string SceneName;
        public static bool Quit;
        internal static string pending;
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator body, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Drops the scene's objects and coroutines and builds the scene registered under the name.</summary>
        public static void Load(string name)
        {
            if (!Scenes.TryGetValue(name, out Action build)) throw new ArgumentException("There is no scene " + name + ".");
            Scene.Clear();
            routines.Clear();
            touching.Clear();
            doomed.Clear();
            pending = null;
            SceneName = Scenes.Keys.First(key => key.Equals(name, StringComparison.OrdinalIgnoreCase));
            build();
        }

        /// <summary>Calls the method on each script of the object that has it; false when none has.</summary>
        public static bool Send(GameObject target, string method, params object[] args)
        {
            bool found = false;
            foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null) continue;
                found = true;
                m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
            return found;
        }

        static List<MonoBehaviour> Running()
        {
            return Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            m?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
            {
                float wait = body.Current is WaitForSeconds w ? w.seconds : 0;
                routines.Add((owner, body, Time.time + wait));
            }
        }

        /// <summary>One frame of Time.deltaTime.</summary>
        public static void Step()
        {
            // Awake and OnEnable are never called, whereas Unity calls them before Start.
            foreach (MonoBehaviour script in Running().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in Running().Where(s => s.started)) Call(script, "FixedUpdate");
            Physics();
            foreach (MonoBehaviour script in Running().Where(s => s.started)) Call(script, "Update");
            Time.time += Time.deltaTime;
            foreach (var routine in routines.ToList())
            {
                // A coroutine stops only when its object leaves the scene; Unity also stops it
                // when the object is deactivated. A routine started in Start or Update that yields
                // null resumes later in this same step, where Unity waits for the next frame.
                if (Time.time + 0.0001f < routine.wake || !Scene.Contains(routine.owner.gameObject)) continue;
                routines.Remove(routine);
                Resume(routine.owner, routine.body);
            }
            foreach (AudioSource sound in Scene.SelectMany(o => o.components.OfType<AudioSource>()))
            {
                sound.left -= Time.deltaTime;
            }
            foreach (GameObject gone in doomed) Scene.Remove(gone);
            doomed.Clear();
            if (pending != null) Load(pending);
            Input.EndFrame();
        }

        static void Physics()
        {
            var active = Scene.Where(o => o.activeInHierarchy).ToList();
            foreach (GameObject body in active)
            {
                Rigidbody2D rb2 = body.GetComponent<Rigidbody2D>();
                if (rb2 != null) body.transform.position += (Vector3)(rb2.velocity * Time.fixedDeltaTime);
                Rigidbody rb = body.GetComponent<Rigidbody>();
                if (rb != null) body.transform.position += rb.velocity * Time.fixedDeltaTime;
            }
            var colliders = active.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two overlapping boxes raise OnTriggerEnter2D here; Unity needs a
                    // Rigidbody2D on one of them.
                    if (!a.Overlaps(b)) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
        }
    }
}
