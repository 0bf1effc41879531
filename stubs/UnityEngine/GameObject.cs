// Stand-in for UnityEngine.GameObject: a scene object with its components, activity and the scene look-ups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : UnityEngine.Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;

        public GameObject() : this("New Game Object") { }

        /// <summary>A new active root object holding a Transform.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.Components.Add(transform);
            EngineHost.Roots.Add(transform);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public GameObject gameObject => this;
        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>Sets activeSelf; when that changes activeInHierarchy, Awake/OnEnable or OnDisable go through the hierarchy.</summary>
        public void SetActive(bool value)
        {
            if (value == activeSelfField)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (was != activeInHierarchy)
            {
                Propagate(!was);
            }
        }

        /// <summary>This object and its active children became active (Awake, OnEnable) or inactive (OnDisable, coroutines stop).</summary>
        internal void Propagate(bool active)
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed || activeInHierarchy != active)
                {
                    continue;
                }
                if (active)
                {
                    mb.Wake();
                }
                else
                {
                    mb.Sleep();
                    Coroutine.StopAll(mb);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Propagate(active);
                }
            }
        }

        /// <summary>OnDestroy to the awoken behaviours of this object and its children, which are then gone.</summary>
        internal void SendDestroy()
        {
            foreach (Component c in components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.awoken && !mb.destroyed)
                {
                    EngineHost.Send(mb, "OnDestroy");
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.SendDestroy();
            }
            foreach (Component c in components)
            {
                EngineHost.Forget(c);
                c.destroyed = true;
            }
            destroyed = true;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Adds a component (a Transform type replaces the Transform, as a RectTransform does in Unity).
        /// On an active object a behaviour gets Awake and OnEnable at once, otherwise at its first activation.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (componentType.IsInstanceOfType(transform))
            {
                return transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            EngineHost.Components.Add(c);
            Transform t = c as Transform;
            if (t != null)
            {
                t.TakeOver(transform);
                components[0] = t;
                EngineHost.Forget(transform);
                transform.destroyed = true;
                transform = t;
                return t;
            }
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && activeInHierarchy)
            {
                mb.Wake();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        /// <summary>Depth first, this object included; inactive objects only when asked.</summary>
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
                foreach (Transform child in transform.children)
                {
                    child.gameObject.Collect(found, includeInactive);
                }
            }
        }

        /// <summary>An active object by name, or by a path "a/b/c" (leading "/": from a root).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            return Search(EngineHost.Roots, g =>
            {
                Transform t = g.transform;
                for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                {
                    if (t == null || t.name != parts[i])
                    {
                        return false;
                    }
                }
                return !name.StartsWith("/") || t == null;
            });
        }

        static GameObject Search(List<Transform> level, Predicate<GameObject> match)
        {
            foreach (Transform t in level)
            {
                if (t.gameObject.activeSelf)
                {
                    GameObject found = match(t.gameObject) ? t.gameObject : Search(t.children, match);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>A GameObject named after the type, with a MeshRenderer and a collider (a MeshCollider for Plane and Quad).</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject g = new GameObject(type.ToString());
            g.AddComponent<MeshRenderer>();
            g.AddComponent(type == PrimitiveType.Plane || type == PrimitiveType.Quad ? typeof(MeshCollider) : typeof(BoxCollider));
            return g;
        }
    }
}
