// Stands in for the Unity engine: objects, game objects and their components, with the calls that
// Unity makes into a script (Awake, Start, Update, OnDestroy).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Component component in Engine.Active())
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Everything goes at once here, OnDestroy included; Unity delays destruction until after
        /// the current Update loop.
        /// </summary>
        public static void Destroy(Object target)
        {
            GameObject gameObject = target as GameObject;
            List<Component> components = gameObject != null ? gameObject.components : new List<Component> { (Component)target };
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour && behaviour.awoken)
                {
                    behaviour.Call("OnDestroy");
                }
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            target.destroyed = true;
            Engine.objects.Remove(gameObject);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (value && !activeSelf)
            {
                activeSelf = true;
                foreach (Component component in components.ToArray())
                {
                    component.Activated();
                }
            }
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeSelf)
            {
                component.Activated();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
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

        // Called when the component's object becomes active, or at once if it already is.
        internal virtual void Activated()
        {
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return new Coroutine(routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Only Awake is called on activation here; OnEnable and OnDisable, which Unity calls on
        /// each activation and deactivation, are never called.
        /// </summary>
        internal override void Activated()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
        }

        internal void Tick()
        {
            if (!started)
            {
                started = true;
                if (Call("Start") is IEnumerator routine)
                {
                    StartCoroutine(routine);
                }
            }
            Call("Update");
        }

        internal object Call(string method)
        {
            MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return found?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }
}
