// Stand-in for the Unity engine's object model (not Unity's code): objects, game objects,
// components and the hierarchy, with only the members that src/, the scenes and the player use.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Destroyed objects are false, as in `if (instance)`.
        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);
        }

        /// <summary>
        /// Takes only a GameObject and no delay, where Unity's Destroy also removes a single
        /// component or asset and accepts an optional delay; as in Unity, the object goes at the
        /// end of the frame.
        /// </summary>
        public static void Destroy(GameObject o)
        {
            Engine.doomed.Add(o);
        }

        public static void DestroyImmediate(GameObject o)
        {
            Engine.DestroyNow(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
            while (t.parent != null)
            {
                t = t.parent;
            }
            t.gameObject.kept = true;
        }

        public static Object Instantiate(Object original)
        {
            // Clones only a GameObject and any other Object fails the cast, where Unity also
            // clones a component along with its object.
            GameObject copy = Engine.Clone((GameObject)original, null);
            Engine.Wake(copy);
            return copy;
        }

        // Active scene objects only; a disabled component on an active object is still found.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.objects)
            {
                if (g.activeInHierarchy && g.GetComponent<T>() is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        /// <summary>
        /// A writable field, where Unity's activeSelf is read-only and changes through SetActive;
        /// setting it directly sends no Awake.
        /// </summary>
        public bool activeSelf = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return this.activeSelf && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            this.activeSelf = value;
            Engine.Wake(this);
        }

        /// <summary>
        /// Sends no Awake, where Unity calls it at once on an active object; here it comes only
        /// from Engine.Wake.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in this.components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects)
            {
                if (g.name == name && g.activeInHierarchy)
                {
                    return g;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return this.gameObject.transform; } }

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)this.MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation;

        public Transform parent
        {
            get { return this.parentTransform; }
            set
            {
                this.parentTransform?.children.Remove(this);
                this.parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return this.parent == null ? this.localPosition : this.parent.position + this.localPosition; }
            set { this.localPosition = this.parent == null ? value : value - this.parent.position; }
        }

        public void Rotate(float x, float y, float z)
        {
            Vector3 turned = this.rotation.eulerAngles + new Vector3(x, y, z);
            this.rotation.eulerAngles = new Vector3(turned.x % 360, turned.y % 360, turned.z % 360);
        }

        // Turns about the vertical axis to face the target.
        public void LookAt(Transform target)
        {
            Vector3 to = target.position - this.position;
            this.rotation.eulerAngles = new Vector3(0, (float)(System.Math.Atan2(to.x, to.z) * 180 / System.Math.PI + 360) % 360, 0);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<Transform>(this.children).GetEnumerator();
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    }

    // Only the turn is kept, as Euler angles in degrees.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
    }
}
