// Stands in for Unity's Object, Component and GameObject: names, components, copy (Instantiate) and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // A destroyed object counts as null, as in Unity.
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null) return !a && !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is null ? !this : ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects are copied in this stub; Unity also accepts a component (copying
            // its GameObject and returning the new component) or another Object, where this throws
            // NotSupportedException.
            if (original is GameObject g) return (T)(Object)GameObject.clone(g);
            throw new NotSupportedException("Instantiate copies GameObjects only");
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = ((GameObject)(Object)copy).transform;
            t.position = position;
            t.localRotation = rotation;
            return copy;
        }

        // Destroys at once, or at game time now + t.
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!obj) return;
            // A t of zero or less destroys at once, so the object reads as null right after the
            // call; Unity defers even t = 0 until the current frame's update loop ends.
            if (t > 0f) EngineLoop.destroy_later(obj, EngineLoop.now + t);
            else obj.destroy_now();
        }

        internal virtual void destroy_now() { destroyed = true; }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        internal override void destroy_now()
        {
            if (destroyed || (this is Transform && !go.destroyed)) return;
            destroyed = true;
            go.components.Remove(this);
            if (this is MonoBehaviour mb) EngineLoop.stop_coroutines(mb);
        }

        internal virtual Component copy() { return (Component)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;   // in the scene (prefabs are not)
        internal bool grows;  // an instance of a blank prefab: missing children and components appear on lookup

        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool in_scene)
        {
            this.name = name;
            // Every GameObject gets a RectTransform in this stub; Unity gives a plain Transform
            // unless the object is a UI one.
            Transform t = new RectTransform();
            t.go = this;
            components.Add(t);
            transform = t;
            live = in_scene;
            if (in_scene) EngineLoop.objects.Add(this);
        }

        public T GetComponent<T>()
        {
            T found = find<T>();
            // On a grows object, a missing concrete component is created and returned; Unity's
            // GetComponent returns null instead.
            if (found == null && grows && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
                return (T)(object)add(typeof(T));
            return found;
        }

        // A plain lookup that never grows.
        internal T find<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component { return (T)add(typeof(T)); }

        Component add(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in EngineLoop.objects) if (!g.destroyed && g.name == name) return g;
            return null;
        }

        internal override void destroy_now()
        {
            if (destroyed) return;
            destroyed = true;
            foreach (Transform child in transform.children.ToArray()) child.go.destroy_now();
            foreach (Component c in components.ToArray()) c.destroy_now();
            transform.attach(null);
            EngineLoop.objects.Remove(this);
        }

        // Deep copy: the object, its children and components; references inside the copied tree are re-pointed to the copies.
        internal static GameObject clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = copy_tree(original, null, map);
            foreach (Object o in map.Values) if (o is Component c) repoint(c, map);
            return copy;
        }

        static GameObject copy_tree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(parent == null ? src.name + "(Clone)" : src.name, true);
            g.grows = src.grows;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.copy_from(src.transform);
            if (parent != null) g.transform.attach(parent);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component cc = c.copy();
                cc.go = g;
                g.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transform.children) copy_tree(child.go, g.transform, map);
            return g;
        }

        static void repoint(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.FieldType.IsValueType && f.GetValue(c) is Object v && map.TryGetValue(v, out Object n))
                        f.SetValue(c, n);
        }
    }
}
