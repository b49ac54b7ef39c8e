// Stand-in for the Unity engine (GameObject): components, activation with Unity's lifecycle calls, and
// SendMessage/BroadcastMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeFlag = true;
        [NonSerialized] internal bool prefabRoot;
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] private readonly Transform transformComponent;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            prefabRoot = !inScene;
            transformComponent = new Transform();
            transformComponent.go = this;
            components.Add(transformComponent);
            if (inScene) EngineHost.roots.Add(this);
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public bool activeSelf
        {
            get { return activeFlag; }
        }

        /// <summary>
        /// False for a destroyed object, a prefab (not in the scene) and under an inactive parent.
        /// </summary>
        public bool activeInHierarchy
        {
            get
            {
                // A destroyed object reads as inactive here, where Unity throws
                // MissingReferenceException on access to a destroyed GameObject.
                if (destroyed || !activeFlag) return false;
                Transform parent = transformComponent.parentTransform;
                return parent == null ? !prefabRoot : parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool wasLive = activeInHierarchy;
            activeFlag = value;
            if (!wasLive && activeInHierarchy) EngineHost.Activate(this);
            if (wasLive && !activeInHierarchy) EngineHost.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds the [RequireComponent] types first; on an active object the new behaviour wakes at once.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes<RequireComponent>(true))
            {
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            }
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.go = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour) EngineHost.Wake(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T found) return found;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Deliver(methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        private bool Broadcast(string methodName, object value)
        {
            bool received = Deliver(methodName, value);
            foreach (Transform child in transformComponent.children.ToArray())
            {
                received |= child.gameObject.Broadcast(methodName, value);
            }
            return received;
        }

        /// <summary>
        /// Calls the method of that name, any access, with the value or with no argument, on every behaviour
        /// of this object; inactive objects get no messages.
        /// </summary>
        private bool Deliver(string methodName, object value)
        {
            if (!activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c.destroyed || !(c is MonoBehaviour)) continue;
                MethodInfo method = EngineHost.FindMethod(c.GetType(), methodName, 1) ?? EngineHost.FindMethod(c.GetType(), methodName, 0);
                if (method == null) continue;
                received = true;
                EngineHost.Invoke(c, method, method.GetParameters().Length == 1 ? new object[] { value } : null);
            }
            return received;
        }
    }
}
