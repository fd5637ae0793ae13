// Stand-in for Unity (UnityEngine): game objects, components and the engine's part of running
// scripts. Not the engine: Awake and OnEnable run as components wake, and Engine.Frame, which the
// host calls once a frame, runs Start and Update.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object is false and compares equal to null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void DestroyImmediate(Object obj)
        {
            if (obj is GameObject go)
            {
                Engine.objects.Remove(go);
                foreach (var c in go.components)
                {
                    c.destroyed = true;
                }
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeInHierarchy => active;

        /// <summary>
        /// Awake and OnEnable run at once on an active object, and wait for SetActive(true) on an
        /// inactive one, so a host can set fields first.
        /// </summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.type) == null)
                {
                    AddComponent(required.type);
                }
            }
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (active)
            {
                Wake(component);
            }
            return component;
        }

        static void Wake(Component component)
        {
            if (!component.awake)
            {
                component.awake = true;
                component.Call("Awake");
            }
            component.Call("OnEnable");
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            foreach (var c in components.ToArray())
            {
                if (active)
                {
                    Wake(c);
                }
            }
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Calls the method on every component of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray())
            {
                c.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal bool awake;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !destroyed)
            {
                m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Vector3 localPosition { get => position; set => position = value; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    /// <summary>
    /// The host's side of the engine: the frame loop.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool quit;

        /// <summary>
        /// Runs one frame on the active objects: Start for scripts that have not started, then
        /// Update. Returns false once Application.Quit has been called.
        /// </summary>
        public static bool Frame(float deltaTime)
        {
            SceneManagement.SceneManager.ActivatePending();
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
            foreach (var s in scripts)
            {
                if (!s.started && Runs(s))
                {
                    s.started = true;
                    s.Call("Start");
                }
            }
            foreach (var s in scripts)
            {
                if (s.started && Runs(s))
                {
                    s.Call("Update");
                }
            }
            Input.EndFrame();
            return !quit;
        }

        static bool Runs(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        /// <summary>
        /// Ends every object and the quit, input and time state, for a host that starts over.
        /// </summary>
        public static void Reset()
        {
            foreach (var o in objects.ToArray())
            {
                Object.DestroyImmediate(o);
            }
            quit = false;
            Input.Clear();
            Time.time = 0;
        }
    }
}
