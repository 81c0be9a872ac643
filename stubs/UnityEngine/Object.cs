// A plain stand-in for the Unity engine (UnityEngine): its objects, components and transforms,
// with Unity's names for the members that the game's scripts and the example call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = a is null || a.destroyed;
            bool bGone = b is null || b.destroyed;
            return aGone || bGone ? aGone == bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Copies only the object's own components, shallowly, and none of its children, whereas
        /// Unity copies the whole hierarchy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.components.Clear();
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Takes only GameObjects: a component fails the cast here, whereas Unity's Destroy
            // removes just that component.
            Engine.destroying.Add((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public void SetActive(bool value)
        {
            // Only this object's flag changes, so its children keep running and colliding; Unity
            // deactivates the whole hierarchy below it.
            activeSelf = value;
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // A RectTransform takes the place of the Transform, as in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform && components.Count > 0)
            {
                components[0] = component;
            }
            else
            {
                components.Add(component);
            }
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Routine coroutine = new Engine.Routine { owner = this, steps = routine };
            if (coroutine.MoveNext())
            {
                Engine.routines.Add(coroutine);
            }
        }

        // Unity calls its messages by name, private ones too.
        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            float pitch = -System.MathF.Asin(direction.y / Vector3.Distance(worldPosition, position));
            float yaw = System.MathF.Atan2(direction.x, direction.z);
            rotation = Quaternion.Euler(new Vector3(pitch, yaw, 0) * (180 / System.MathF.PI));
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Sprite : Object
    {
    }

    public class Animator : Component
    {
        private Dictionary<string, bool> values = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public bool GetBool(string name) => values.GetValueOrDefault(name);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force)
        {
            // The force goes straight into the velocity, ignoring mass and frame time, unlike
            // Unity's default force mode.
            velocity += force;
        }
    }

    // Plays from the start, as with Unity's playOnAwake.
    public class ParticleSystem : Component
    {
        public bool isStopped { get; private set; }

        public void Play()
        {
            isStopped = false;
        }

        public void Stop()
        {
            isStopped = true;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        public Collider collider;
    }
}
