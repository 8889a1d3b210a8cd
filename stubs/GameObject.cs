// Stand-in for the Unity engine: game objects, components and transforms, as far as src/ uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class GameObject
    {
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public string name;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = Attach(new Transform());
        }

        public bool active { get => activeSelf; set => SetActive(value); }

        /// <summary>Activating an object wakes the behaviours that were added while it was inactive.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                // Unity also calls OnEnable on each enabled behaviour when its object is
                // activated. This stub calls only Awake, and only once per behaviour.
                foreach (var component in components.ToArray())
                {
                    (component as MonoBehaviour)?.Wake();
                }
            }
        }

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        private T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Host.Register(behaviour);
                if (activeSelf)
                {
                    behaviour.Wake();
                }
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>Calls the named method, private ones too, on every component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // Unity logs an error when no component has the method, because RequireReceiver is the
            // default. This stub then does nothing.
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName, AnyInstance);
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null,
                    method.GetParameters().Length == 0 ? null : new[] { value }, null);
            }
        }

        internal static void Call(object target, string methodName)
        {
            // A Start written as a coroutine has its enumerator discarded here, whereas Unity runs
            // it as a coroutine.
            target.GetType().GetMethod(methodName, AnyInstance, Type.EmptyTypes)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;
        internal int scene;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                GameObject.Call(this, "Awake");
            }
        }

        public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Host.StopRoutine(routine);
    }

    public class Collider : Component { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// The whole motion is applied with no collision, grounding or slope handling, unlike
        /// Unity's CharacterController.
        /// </summary>
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    /// <summary>Objects have no parents here, so the local rotation is the rotation.</summary>
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Quaternion localRotation { get => rotation; set => rotation = value; }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>Turns the forward axis toward the point, keeping the up axis upright.</summary>
        public void LookAt(Vector3 point)
        {
            var d = point - position;
            float yaw = MathF.Atan2(d.x, d.z);
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            rotation = Quaternion.Euler(pitch * Mathf.Rad2Deg, yaw * Mathf.Rad2Deg, 0f);
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }
}
