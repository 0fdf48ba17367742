// Stand-in for the Unity engine's player loop: the scene's life cycle calls, coroutines and frames, run by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Every live GameObject of the scene, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> Objects
        {
            get { return objects.ToList(); }
        }

        /// <summary>
        /// Runs one frame: Start for behaviours not yet started, Update, then one step of each coroutine.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<Behaviour> live = objects.SelectMany(go => go.components).OfType<Behaviour>().ToList();
            foreach (Behaviour b in live.Where(b => !b.started))
            {
                if (b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (Behaviour b in live)
            {
                if (b.isActiveAndEnabled)
                {
                    Call(b, "Update");
                }
            }
            foreach (Coroutine co in coroutines.ToList())
            {
                co.Step();
            }
            Input.touchCount = 0;
            Input.mouseButtonDown = -1;
        }

        /// <summary>
        /// Takes the object and its children out of the scene, as an asset that Instantiate copies into it.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Prefab(child.gameObject);
            }
            return go;
        }

        /// <summary>
        /// Destroys the whole scene and clears PlayerPrefs, so that a new scene starts as on a new device.
        /// </summary>
        public static void Reset()
        {
            while (objects.Count > 0)
            {
                Destroy(objects[0]);
            }
            coroutines.Clear();
            PlayerPrefs.DeleteAll();
            Input.touchCount = 0;
            Input.mouseButtonDown = -1;
            AudioListener.volume = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        internal static void Wake(Component c)
        {
            if (c is Behaviour b)
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, "OnEnable");
                }
            }
        }

        internal static void Activate(GameObject go, bool active)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (active)
                {
                    Wake(b);
                }
                else if (b.enabled)
                {
                    Call(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Activate(child.gameObject, active);
                }
            }
        }

        internal static void Destroy(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Destroy(child.gameObject);
            }
            foreach (Component c in go.components.ToList())
            {
                Release(c);
            }
            go.transform.Attach(null);
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static void Release(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.isActiveAndEnabled)
                {
                    Call(b, "OnDisable");
                }
                if (b.awoken)
                {
                    Call(b, "OnDestroy");
                }
            }
            c.destroyed = true;
        }

        /// <summary>
        /// Calls the parameterless method of that name, public or not, as the engine calls its messages.
        /// </summary>
        static void Call(Behaviour target, string method)
        {
            for (Type t = target.GetType(); t != typeof(Behaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(target, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// A routine that runs to its first yield when started, then one step a frame; a yielded IEnumerator
    /// (a WWW too) runs nested until it ends.
    /// </summary>
    public class Coroutine
    {
        MonoBehaviour owner;
        Stack<IEnumerator> stack = new Stack<IEnumerator>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Step()
        {
            while (stack.Count > 0 && owner.gameObject.activeInHierarchy)
            {
                IEnumerator top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                }
                else if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                }
                else
                {
                    return;
                }
            }
            Host.coroutines.Remove(this);
        }
    }
}
