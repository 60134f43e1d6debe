// Stand-in for the Unity engine's objects, which can't be had here: the members src/ and example/
// call, with Unity's meaning.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661 // == compares as Unity does; Equals stays by reference.

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool IsDestroyed => destroyed;

        /// <summary>Puts a copy of the original into the running scene.</summary>
        public static T Instantiate<T>(T original) where T : Object => (T)original.Clone();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            Transform transform = (clone as GameObject).transform;
            transform.position = position;
            transform.rotation = rotation;
            return clone;
        }

        internal virtual Object Clone() => (Object)MemberwiseClone();

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.components.OfType<T>().FirstOrDefault();

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) =>
            a is null || a.IsDestroyed ? b is null || b.IsDestroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        /// <summary>
        /// A component passed to Destroy stays in its object's list, runs on, and compares equal to
        /// null only once its GameObject is destroyed; Unity instead removes the component, and the
        /// component alone then compares equal to null.
        /// </summary>
        internal override bool IsDestroyed => gameObject.IsDestroyed;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Calls the behaviour's method of that name, private or not, if it has one.</summary>
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform => (Transform)components[0];

        /// <summary>
        /// Unity calls Awake as soon as a component is added, and on each copy that Instantiate
        /// makes; this stub never calls Awake, so a behaviour's first call from the engine here is
        /// Start.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        /// <summary>A copy named "(Clone)" in the running scene, with a copy of each component.</summary>
        internal override Object Clone()
        {
            GameObject clone = (GameObject)MemberwiseClone();
            clone.name += "(Clone)";
            clone.components = components.Select(c => (Component)c.Clone()).ToList();
            foreach (Component component in clone.components)
            {
                component.gameObject = clone;
                if (component is MonoBehaviour behaviour) behaviour.started = false;
            }
            Engine.objects.Add(clone);
            return clone;
        }

        internal void SendMessage(string method)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>()) behaviour.Call(method);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
    }

    public class CircleCollider2D : Component
    {
        public float radius = 0.5f;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        /// <summary>
        /// Unity's Sprite.bounds is read-only. This stub lets it be set, as Program does to give
        /// the tile a 1 by 1 size.
        /// </summary>
        public Bounds bounds;
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
