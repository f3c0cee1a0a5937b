// Stand-in for Unity's engine, which can't be had here: objects, components and transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones a GameObject with its components and children into the running scene.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here; any other Object fails this cast, whereas
            // Unity also instantiates a component together with its object.
            GameObject clone = ((GameObject)original).Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone;
        }

        /// <summary>Removes the object and its children at the end of the frame t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.destroys.Add(((GameObject)obj, t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = (GameObject)target;
            // Unity keeps only root objects and warns for others. Here any object is marked, and
            // all of its children with it.
            g.kept = true;
            foreach (Transform child in g.transform.children)
                DontDestroyOnLoad(child.gameObject);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name) : this(name, false) { }

        /// <summary>A prefab stays out of the scene; Instantiate puts clones of it there.</summary>
        public GameObject(string name, bool prefab)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (!prefab)
                Engine.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

        public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name); }

        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.scene.FirstOrDefault(g => g.tag == tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.scene.Where(g => g.tag == tag).ToArray(); }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { tag = tag };
            clone.transform.position = transform.position;
            clone.transform.rotation = transform.rotation;
            clone.transform.parent = parent;
            foreach (Component component in components)
                clone.components.Add(component.CloneFor(clone));
            foreach (Transform child in transform.children)
                child.gameObject.Clone(clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>A copy of the field values, belonging to the clone.</summary>
        internal virtual Component CloneFor(GameObject owner)
        {
            // Fields are copied shallowly, so a reference to an object inside the cloned hierarchy
            // still points at the original. Unity repoints such references to the copies.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is Behaviour behaviour)
                behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }
    }
}
