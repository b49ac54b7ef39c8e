// Stand-in for the Unity engine's player loop: the host's side of the stand-in. A host (the example or a test)
// builds a scene in code, steps frames with Step and clears the world with Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Audio;
using UnityEngine.Cloud.Analytics;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double gameTime;

        static EngineHost()
        {
            Reset();
        }

        /// <summary>
        /// A GameObject that is not in the scene: its components get no lifecycle calls until it is copied in.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>
        /// One frame: pending Starts, then Updates, then coroutines, then pending destroys.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            gameTime += deltaTime;
            foreach (MonoBehaviour b in LiveBehaviours())
            {
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
                }
            }
            // Unlike in Unity, this loop never calls LateUpdate, FixedUpdate or OnGUI; only Start,
            // Update and coroutines run each frame.
            foreach (MonoBehaviour b in LiveBehaviours())
            {
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && c.Ready) c.Advance();
            }
            coroutines.RemoveAll(c => c.done);
            while (pendingDestroy.Count > 0)
            {
                Object o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
        }

        /// <summary>
        /// Clears the world: destroys every object, empties PlayerPrefs, resets time, screen, input and the
        /// analytics service, and points Application.persistentDataPath at a fresh empty folder.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) DestroyNow(root);
            roots.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            gameTime = 0;
            Time.deltaTime = 0;
            PlayerPrefs.DeleteAll();
            Screen.Reset();
            Input.mousePosition = Vector3.zero;
            Input.touches = new Touch[0];
            Application.Reset();
            UnityAnalytics.Reset();
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-stand-in", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Application.persistentDataPath);
        }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            List<GameObject> live = new List<GameObject>();
            foreach (GameObject root in roots) Collect(root, live);
            return live;
        }

        private static void Collect(GameObject go, List<GameObject> live)
        {
            if (!go.activeInHierarchy) return;
            live.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, live);
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in LiveObjects())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b && !b.destroyed) behaviours.Add(b);
                }
            }
            return behaviours;
        }

        internal static void QueueDestroy(Object o)
        {
            if (o != null && !pendingDestroy.Contains(o)) pendingDestroy.Add(o);
        }

        /// <summary>
        /// Awake on the first activation, then OnEnable while enabled.
        /// </summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed && go.activeInHierarchy) Wake(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
            }
        }

        /// <summary>
        /// OnDisable on each enabled behaviour; the object's coroutines stop.
        /// </summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed && b.awoken)
                {
                    b.StopAllCoroutines();
                    if (b.enabled) Call(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
            }
        }

        private static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            GameObject go = o as GameObject;
            if (go == null)
            {
                Component c = (Component)o;
                if (c is MonoBehaviour b) Retire(b, c.gameObject.activeInHierarchy);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            if (go.activeInHierarchy) Deactivate(go);
            RetireAll(go);
            Transform parent = go.transform.parentTransform;
            if (parent == null) roots.Remove(go);
            else parent.children.Remove(go.transform);
        }

        private static void RetireAll(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) RetireAll(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b) Retire(b, false);
                c.destroyed = true;
            }
            go.destroyed = true;
        }

        private static void Retire(MonoBehaviour b, bool live)
        {
            b.StopAllCoroutines();
            if (live && b.enabled && b.awoken) Call(b, "OnDisable");
            if (b.awoken) Call(b, "OnDestroy");
        }

        /// <summary>
        /// The method of that name and parameter count, any access, declared on the type or a base below
        /// MonoBehaviour.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            if (methods.TryGetValue((type, name, parameterCount), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == parameterCount) found = m;
                }
            }
            methods[(type, name, parameterCount)] = found;
            return found;
        }

        internal static object Call(MonoBehaviour b, string name)
        {
            MethodInfo method = FindMethod(b.GetType(), name, 0);
            return method == null ? null : Invoke(b, method, null);
        }

        /// <summary>
        /// As in Unity, an exception in a script is logged and the frame goes on.
        /// </summary>
        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }
    }
}
