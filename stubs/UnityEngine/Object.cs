// Stand-in for the Unity engine's object model: the scene's GameObjects, their components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object o)
        {
            return o is Object other ? this == other : o == null && destroyed;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Gives the bare name; Unity adds the type in brackets after it.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Removal happens at once here, while Unity's Destroy waits until the end of the current
        /// frame; a Transform is removed like any component, whereas Unity refuses to destroy one
        /// and logs an error.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                Host.Destroy(go);
            }
            else if (obj is Component c)
            {
                Host.Release(c);
                c.gameObject.components.Remove(c);
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// Copies the original's GameObject with its children and components; references that point inside
        /// the original point at the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only fields that hold an Object directly are redirected to the copy;
                        // Unity also redirects such references held in serialized arrays and
                        // lists.
                        if (f.GetValue(c) is Object value && map.TryGetValue(value, out Object target))
                        {
                            f.SetValue(c, target);
                        }
                    }
                }
            }
            copy.transform.Attach(parent);
            if (copy.activeInHierarchy)
            {
                Host.Activate(copy, true);
            }
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            // MemberwiseClone copies every field, private and non-serialized ones too, whereas
            // Unity's Instantiate carries over only serialized fields and leaves the rest at their
            // initial values.
            GameObject copy = (GameObject)source.MemberwiseClone();
            map[source] = copy;
            copy.components = new List<Component>();
            foreach (Component c in source.components)
            {
                Component cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                if (cc is Behaviour b)
                {
                    b.awoken = false;
                    b.started = false;
                }
                copy.components.Add(cc);
                map[c] = cc;
            }
            copy.transform = (Transform)map[source.transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = null;
            Host.objects.Add(copy);
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, map).transform.Attach(copy.transform);
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        public Transform transform;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.objects.Add(this);
            foreach (Type t in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(t);
            }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
            {
                Host.Wake(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Host.Activate(this, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken;
        internal bool started;

        public bool isActiveAndEnabled
        {
            get { return enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            Coroutine co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Step();
            return co;
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Transform Find(string name)
        {
            // Matches a direct child's name only; Unity also takes a path such as a/b and walks
            // down the hierarchy.
            return children.FirstOrDefault(c => c.name == name);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Moves this transform under parent, keeping its place in the world.
        /// </summary>
        public void SetParent(Transform parent)
        {
            // Position and rotation keep their world values but localScale is left as is, whereas
            // Unity's SetParent also adjusts the local scale to keep the world scale where it can.
            Vector3 p = position;
            Quaternion r = rotation;
            Attach(parent);
            position = p;
            rotation = r;
        }

        internal void Attach(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parent == null ? p : parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(localRotation) * ((parent == null ? point : parent.InverseTransformPoint(point)) - localPosition);
            return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
        }
    }

    public class RectTransform : Transform
    {
    }
}
