// Stand-in for UnityEngine.Object: names, "fake null" once destroyed, Instantiate, Destroy and the Find helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        /// <summary>Set once the object is destroyed; it then compares equal to null.</summary>
        internal bool destroyed;

        /// <summary>A component's name is its GameObject's name.</summary>
        public string name
        {
            get
            {
                Component c = this as Component;
                return c != null ? c.gameObject.name : objectName;
            }
            set
            {
                Component c = this as Component;
                if (c != null)
                {
                    c.gameObject.name = value;
                }
                else
                {
                    objectName = value;
                }
            }
        }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return this == other as Object; }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        /// <summary>Null, destroyed, or a component made with new and never added to an object.</summary>
        static bool IsNull(Object o) { return (object)o == null || o.destroyed || (o is Component && ((Component)o).gameObject == null); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public static bool operator ==(Object x, Object y)
        {
            return IsNull(x) || IsNull(y) ? IsNull(x) && IsNull(y) : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        /// <summary>
        /// A null original ends in NullReferenceException here, and a destroyed one is copied field
        /// by field; Unity throws ArgumentException for both.
        /// </summary>
        public static Object Instantiate(Object original) { return Clone(original); }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        /// <summary>
        /// Clones the original's whole GameObject hierarchy with all its components: the fields Unity would serialise
        /// are copied, and references into the cloned hierarchy point to the clones. Awake/OnEnable run once it is built.
        /// </summary>
        static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // Arrays, lists and other objects held in fields are shared with the original
                // here, whereas Unity's Instantiate gives the copy its own copies of the
                // serialised data.
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            root.transform.position = source.transform.position;
            root.transform.rotation = source.transform.rotation;
            root.SetActive(source.activeSelf);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, GameObject parent, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.name);
            clone.activeSelfField = false;
            if (parent != null)
            {
                clone.transform.SetParent(parent.transform, false);
            }
            clone.tag = source.tag;
            clone.layer = source.layer;
            map[source] = clone;
            foreach (Component c in source.components)
            {
                map[c] = clone.AddComponent(c.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, clone, map);
            }
            if (parent != null)
            {
                clone.activeSelfField = source.activeSelf;
            }
            return clone;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (serialized && !f.IsNotSerialized && !f.IsInitOnly && !typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        /// <summary>A reference into the cloned hierarchy becomes the clone's; arrays and lists are copied.</summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object clone;
            if ((object)o != null)
            {
                // A field holding a plain class instance, which is not an Object, an array or a
                // generic list, is shared with the original here, while Unity gives the clone its
                // own copy of a serialisable class.
                return map.TryGetValue(o, out clone) ? clone : o;
            }
            Array array = value as Array;
            if (array != null)
            {
                array = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Remap(array.GetValue(i), map), i);
                }
                return array;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            return value;
        }

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys the object at the end of the first frame at least t seconds of game time from now.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                EngineHost.PendingDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
            }
        }

        /// <summary>OnDisable and OnDestroy (children too), then the object is gone.</summary>
        internal static void DestroyNow(Object obj)
        {
            // A Transform is skipped here without any message, whereas Unity logs an error saying
            // a Transform can't be destroyed and that Destroy should be called on the game object
            // instead.
            if (IsNull(obj) || obj is Transform)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    go.Propagate(false);
                }
                go.transform.Siblings.Remove(go.transform);
                go.SendDestroy();
            }
            else if (component != null)
            {
                MonoBehaviour mb = component as MonoBehaviour;
                if (mb != null)
                {
                    if (mb.enabledSent)
                    {
                        mb.enabledSent = false;
                        EngineHost.Send(mb, "OnDisable");
                    }
                    if (mb.awoken)
                    {
                        EngineHost.Send(mb, "OnDestroy");
                    }
                }
                component.gameObject.components.Remove(component);
                EngineHost.Forget(component);
            }
            obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        /// <summary>The first component of the type on an active object.</summary>
        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in EngineHost.Components)
            {
                if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy)
                {
                    return c;
                }
            }
            return null;
        }
    }
}
