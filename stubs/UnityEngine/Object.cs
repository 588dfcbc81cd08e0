// Stand-in for the Unity engine, written for these scripts (not the engine's code): objects,
// components, the hierarchy and Instantiate.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null)
            {
                Player.dying.Add((obj, t));
            }
        }

        internal virtual void Remove()
        {
            destroyed = true;
        }

        /// <summary>
        /// Copies the whole hierarchy into the scene; references to parts of the original point at
        /// the copy's matching parts.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // No Awake or OnEnable is sent to the new components, unlike Unity, which wakes the
            // active parts of the copy during Instantiate.
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(original, null, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
                }
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            // Every copy keeps the original's name, whereas Unity appends (Clone) to the name of
            // the root copy.
            var copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Skip(1))
            {
                map[c] = copy.AddComponent(c.GetType());
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                // Every instance field is copied, including private and non-serialized ones, while
                // Unity's Instantiate carries over only serialized fields.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    f.SetValue(to, Map(f.GetValue(from), map));
                }
            }
            if (from is Behaviour)
            {
                ((Behaviour)to).enabled = ((Behaviour)from).enabled;
            }
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value is Object[] array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Map(array[i], map), i);
                }
                return copy;
            }
            return value != null && map.TryGetValue(value, out mapped) ? mapped : value;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, and no OnEnable or OnDisable is sent, unlike Unity.
            active = value;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>() where T : Component
        {
            return Tree().Where(g => g == this || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, and null from
            // FindGameObjectWithTag, unlike Unity, which throws for a tag missing from its tag
            // list.
            return scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        /// <summary>
        /// Host side: takes this hierarchy out of the scene, to serve as a prefab.
        /// </summary>
        public GameObject AsPrefab()
        {
            foreach (GameObject g in Tree())
            {
                scene.Remove(g);
            }
            return this;
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToArray().SelectMany(t => t.gameObject.Tree()));
        }

        internal override void Remove()
        {
            foreach (GameObject g in Tree())
            {
                g.destroyed = true;
                scene.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal override void Remove()
        {
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // There is no scale here, so world position uses only the parent's position and
            // rotation, whereas in Unity the parent's scale also applies.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public Vector3 TransformVector(Vector3 vector)
        {
            // This is the same as TransformDirection, whereas Unity's TransformVector also applies
            // scale.
            return rotation * vector;
        }
    }
}
