// A stand-in for Unity's engine API, written for this project: scene objects and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Set by Destroy; the object gets no more messages and leaves the scene at the end of the
        /// frame.
        /// </summary>
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        public static T FindAnyObjectByType<T>() where T : Object
        {
            return FindFirstObjectByType<T>();
        }

        public static T FindFirstObjectByType<T>() where T : Object
        {
            return (T)FindAll(typeof(T)).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return FindAll(type);
        }

        /// <summary>
        /// Every GameObject and component in the scene that is a type, in creation order; the
        /// array's runtime type is type[], so callers may cast it.
        /// </summary>
        internal static Object[] FindAll(Type type)
        {
            var found = Engine.objects
                .SelectMany(o => new Object[] { o }.Concat(o.components))
                .Where(type.IsInstanceOfType)
                .ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }

    public class GameObject : Object
    {
        public int layer;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal bool alive => !destroyed && !gameObject.destroyed;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>
        /// The rotation about z in degrees; a 2D game turns about no other axis.
        /// </summary>
        internal float angle;

        public Vector3 right => new Vector3((float)Math.Cos(angle * Math.PI / 180), (float)Math.Sin(angle * Math.PI / 180), 0);

        public void Rotate(Vector3 eulers)
        {
            angle += eulers.z;
        }
    }
}
