// A plain stand-in for the Unity engine: its frame step, which the host calls once a frame,
// and the engine's services that the scripts call (Time, Input, Cursor, Application, Debug, UI, scenes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        // The host builds a scene's objects, as Unity loads them from the scene file.
        public static Action<string> build;
        internal static string scene;
        internal static string loading;
        internal static List<GameObject> destroying = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        private static HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;

            public bool MoveNext()
            {
                if (!steps.MoveNext())
                {
                    return false;
                }
                until = Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
                return true;
            }
        }

        public static void Step(float deltaTime, HashSet<KeyCode> keys)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.previous = Input.held;
            Input.held = keys;

            if (loading != null)
            {
                foreach (GameObject o in objects.ToArray())
                {
                    Kill(o);
                }
                contacts.Clear();
                scene = loading;
                loading = null;
                build(scene);
            }

            foreach (Rigidbody body in objects.SelectMany(o => o.components.OfType<Rigidbody>()).ToArray())
            {
                // Bodies only drift at their velocity, with no gravity, unlike Unity's Rigidbody,
                // which falls under gravity by default.
                body.transform.position += body.velocity * deltaTime;
            }

            SphereCollider[] colliders = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<SphereCollider>()).ToArray();
            HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    // Overlapping spheres only get messages here: no Rigidbody is needed and solid
                    // colliders never push each other apart. In Unity, a contact needs a Rigidbody
                    // on one side, and solid colliders block each other.
                    if (Vector3.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
                    {
                        touching.Add((colliders[i], colliders[j]));
                    }
                }
            }
            foreach ((SphereCollider a, SphereCollider b) in touching.Except(contacts))
            {
                Touch(a, b, "Enter");
            }
            foreach ((SphereCollider a, SphereCollider b) in contacts.Except(touching))
            {
                Touch(a, b, "Exit");
            }
            contacts = touching;

            MonoBehaviour[] scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf && !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeSelf))
            {
                script.Send("Update");
            }

            foreach (Routine routine in routines.ToArray())
            {
                // Only a destroyed owner ends a routine here; Unity also stops coroutines when the
                // owner's GameObject is deactivated.
                if (routine.owner == null || Time.time >= routine.until && !routine.MoveNext())
                {
                    routines.Remove(routine);
                }
            }

            foreach (GameObject o in destroying)
            {
                Kill(o);
            }
            destroying.Clear();
        }

        // A trigger on either side makes it OnTrigger*, else OnCollision*, sent to the scripts on both objects.
        private static void Touch(Collider a, Collider b, string phase)
        {
            foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
            {
                if (self == null || !self.gameObject.activeSelf)
                {
                    continue;
                }
                bool trigger = a.isTrigger || b.isTrigger;
                foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    script.Send((trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? other : new Collision { collider = other });
                }
            }
        }

        private static void Kill(GameObject o)
        {
            foreach (GameObject child in objects.Where(c => ReferenceEquals(c.transform.parent, o.transform)).ToArray())
            {
                Kill(child);
            }
            o.destroyed = true;
            foreach (Component component in o.components)
            {
                component.destroyed = true;
            }
            objects.Remove(o);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Holds only these key names, far fewer than Unity's KeyCode, and their numeric values
        /// differ from Unity's.
        /// </summary>
        Return, Alpha1, Alpha2, Alpha3, A, D, E, S, W, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> previous = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Only raises quitting and leaves the process running, unlike a Unity player, which
            // shuts down.
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public RectTransform rectTransform => (RectTransform)transform;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.loading = sceneName;
        }

        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
