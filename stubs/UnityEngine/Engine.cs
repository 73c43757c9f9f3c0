// Stand-in for the Unity engine, not the engine itself: objects, components, the frame loop and a
// plain box physics step, with only what the game's scripts and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object with its children and components; fields that pointed into the original
        // point into the copy, and each copy gets its own materials.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<object, object>();
            var copy = Copy(original, null, map);
            foreach (var component in map.Values.OfType<Component>())
            {
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(component);
                        if (value is Material material) field.SetValue(component, new Material { color = material.color });
                        else if (value != null && map.TryGetValue(value, out var mapped)) field.SetValue(component, mapped);
                    }
                }
            }
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            // Each copy keeps its original's name, where Unity adds "(Clone)" to the name of the
            // root copy.
            var copy = new GameObject(original.name) { activeSelf = original.activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Casts to GameObject, so passing a component throws, unlike Unity, which destroys just
        /// that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // Adds the local offset to the parent's position, ignoring the parent's rotation and
            // scale, which Unity applies.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Rotate(float x, float y, float z) => rotation.eulerAngles += new Vector3(x, y, z);
    }

    // The host's side of the stand-in: the running scene and its frames.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        public static int frame;

        public static List<T> Find<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        // Takes an object and its children out of the scene, to serve as a template for Instantiate.
        public static GameObject Prefab(GameObject template)
        {
            Remove(template);
            return template;
        }

        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            contacts.Clear();
        }

        // input: the host's clicks, handled as Unity handles UI events, after Start and before physics.
        public static void Frame(Action input = null)
        {
            foreach (var script in Find<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                // Only Start is called on a new script; Unity calls Awake and OnEnable before it.
                Call(script, "Start");
            }
            input?.Invoke();
            Step();
            foreach (var script in Find<MonoBehaviour>().Where(s => s.started && s.gameObject.activeInHierarchy)) Call(script, "Update");
            foreach (var gone in destroyed) Remove(gone);
            destroyed.Clear();
            Input.wasHeld = Input.held;
            frame++;
            SceneManagement.SceneManager.Apply();
        }

        static void Remove(GameObject gone)
        {
            objects.Remove(gone);
            foreach (var child in gone.transform.children) Remove(child.gameObject);
        }

        internal static void Call(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        // Gravity and velocity for each moving body, then its contacts: a trigger is entered once,
        // a solid collider pushes the body out and reverses its velocity on that axis.
        static void Step()
        {
            var colliders = Find<Collider>();
            var touching = new HashSet<(Collider, Collider)>();
            foreach (var body in Find<Rigidbody>().Where(b => !b.isKinematic))
            {
                body.velocity += Vector3.down * (9.81f * Time.deltaTime);
                body.transform.position += body.velocity * Time.deltaTime;
                var own = body.GetComponent<Collider>();
                foreach (var other in colliders.Where(c => c != own))
                {
                    var gap = body.transform.position - other.transform.position;
                    var reach = own.half + other.half;
                    var depth = new Vector3(reach.x - Math.Abs(gap.x), reach.y - Math.Abs(gap.y), reach.z - Math.Abs(gap.z));
                    if (depth.x <= 0 || depth.y <= 0 || depth.z <= 0) continue;
                    var trigger = own.isTrigger || other.isTrigger;
                    if (!trigger)
                    {
                        var axis = depth.x < depth.y && depth.x < depth.z ? 0 : depth.y < depth.z ? 1 : 2;
                        var side = gap[axis] < 0 ? -1 : 1;
                        var position = body.transform.position;
                        position[axis] += side * depth[axis];
                        body.transform.position = position;
                        // Reverses the velocity on that axis, a full bounce, unlike Unity, where
                        // the default physics material has no bounciness.
                        body.velocity[axis] = side * Math.Abs(body.velocity[axis]);
                    }
                    touching.Add((own, other));
                    if (contacts.Contains((own, other))) continue;
                    // Only enter messages are sent, with an empty Collision; Unity also sends stay
                    // and exit messages and fills the Collision with contact data.
                    Send(own.gameObject, other, trigger);
                    Send(other.gameObject, own, trigger);
                }
            }
            contacts = touching;
        }

        static void Send(GameObject target, Collider other, bool trigger)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (trigger) Call(script, "OnTriggerEnter", other);
                else Call(script, "OnCollisionEnter", new Collision());
            }
        }
    }
}
