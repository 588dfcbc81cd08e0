// Stand-in for the Unity engine, written for these scripts (not the engine's code): the frame loop,
// the scene, input, time and the player's output. Player is the host's side of it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Player
    {
        public const float step = 0.02f;
        public static List<string> lines = new List<string>();
        public static bool quit;
        internal static List<(Object obj, float t)> dying = new List<(Object obj, float t)>();
        internal static int sceneToLoad = -1;
        internal static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static List<Action> later = new List<Action>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static float physicsTime;

        public static void Print(string line)
        {
            lines.Add(line);
            Console.WriteLine(line);
        }

        public static void Register(int sceneBuildIndex, Action build)
        {
            builders[sceneBuildIndex] = build;
        }

        /// <summary>
        /// Runs the action at the start of the next frame.
        /// </summary>
        public static void Later(Action action)
        {
            later.Add(action);
        }

        public static IEnumerable<GameObject> Roots()
        {
            return GameObject.scene.Where(g => g.transform.parent == null).ToList();
        }

        public static GameObject Find(string name)
        {
            return GameObject.scene.FirstOrDefault(g => g.name == name);
        }

        /// <summary>
        /// Empties the scene and the engine's state, for a new run in the same process.
        /// </summary>
        public static void Reset()
        {
            RemoveScene();
            lines.Clear();
            dying.Clear();
            later.Clear();
            contacts.Clear();
            Input.down.Clear();
            EventSystem.current.currentSelectedGameObject = null;
            sceneToLoad = -1;
            quit = false;
            physicsTime = 0;
            Time.timeScale = 1f;
        }

        /// <summary>
        /// One frame; a click, if given, comes in its Update part, after the Starts and the physics.
        /// </summary>
        public static void Frame(float length, Action click = null)
        {
            foreach (Action action in Take(later))
            {
                Call(action.Target, action.Method.Name, () => action());
            }
            foreach (MonoBehaviour s in Scripts())
            {
                if (!s.started && Runs(s))
                {
                    s.started = true;
                    // Start is the first message a script gets here, since no Awake or OnEnable is
                    // sent before it, unlike Unity.
                    Send(s, "Start", null);
                }
            }
            for (physicsTime += length * Time.timeScale; physicsTime >= step * 0.999f; physicsTime -= step)
            {
                Step();
            }
            // FixedUpdate ran in Step before this is set, so it sees the previous frame's value,
            // unlike Unity, where deltaTime read inside FixedUpdate is the fixed step.
            Time.deltaTime = length * Time.timeScale;
            click?.Invoke();
            // No LateUpdate follows the Updates, unlike Unity.
            SendToRunning("Update");
            foreach (var d in Take(dying))
            {
                if (d.t - Time.deltaTime > 1e-4f)
                {
                    dying.Add((d.obj, d.t - Time.deltaTime));
                }
                else
                {
                    d.obj.Remove();
                }
            }
            Input.down.Clear();
            if (sceneToLoad >= 0)
            {
                int n = sceneToLoad;
                sceneToLoad = -1;
                RemoveScene();
                Print("scene " + n + " loaded");
                builders[n]();
            }
        }

        static void Step()
        {
            SendToRunning("FixedUpdate");
            foreach (GameObject g in GameObject.scene.Where(g => g.activeInHierarchy).ToList())
            {
                Rigidbody rb = g.GetComponent<Rigidbody>();
                if (rb != null && !rb.isKinematic)
                {
                    g.transform.position = g.transform.position + rb.velocity * step;
                }
            }
            var now = new HashSet<(Collider, Collider)>();
            List<Collider> cols = Physics.Colliders();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if ((a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null) && Physics.Overlap(a, b))
                    {
                        now.Add((a, b));
                        if (!contacts.Contains((a, b)))
                        {
                            // Only entering contact sends a message, and pairs that stay together
                            // or part send nothing, unlike Unity's Stay and Exit messages.
                            Touch(a, b);
                        }
                    }
                }
            }
            contacts = now;
        }

        static void Touch(Collider a, Collider b)
        {
            if (a.isTrigger || b.isTrigger)
            {
                SendAll(a.gameObject, "OnTriggerEnter", b);
                SendAll(b.gameObject, "OnTriggerEnter", a);
                return;
            }
            Vector3 va = Velocity(a), vb = Velocity(b);
            SendAll(a.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = va - vb, gameObject = b.gameObject });
            SendAll(b.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = vb - va, gameObject = a.gameObject });
        }

        static void RemoveScene()
        {
            foreach (GameObject g in Roots())
            {
                g.Remove();
            }
        }

        /// <summary>
        /// The message to every started script that is enabled on an active object.
        /// </summary>
        static void SendToRunning(string message)
        {
            foreach (MonoBehaviour s in Scripts())
            {
                if (s.started && Runs(s))
                {
                    Send(s, message, null);
                }
            }
        }

        static Vector3 Velocity(Collider col)
        {
            Rigidbody rb = col.GetComponent<Rigidbody>();
            return rb != null && !rb.isKinematic ? rb.velocity : new Vector3();
        }

        static List<T> Take<T>(List<T> list)
        {
            var taken = list.ToList();
            list.Clear();
            return taken;
        }

        static List<MonoBehaviour> Scripts()
        {
            return GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour s)
        {
            return !s.destroyed && s.enabled && s.gameObject.activeInHierarchy;
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour s in g.components.OfType<MonoBehaviour>().ToList())
            {
                Send(s, message, arg);
            }
        }

        /// <summary>
        /// Calls the message by name on the script's class, non-public too, as the engine does.
        /// </summary>
        static void Send(MonoBehaviour s, string message, object arg)
        {
            var key = (s.GetType(), message);
            MethodInfo m;
            if (!messages.TryGetValue(key, out m))
            {
                messages[key] = m = s.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (m != null && !s.destroyed)
            {
                Call(s, message, () => m.Invoke(s, m.GetParameters().Length == 0 ? null : new[] { arg }));
            }
        }

        /// <summary>
        /// Runs the action; an exception in it is printed as the engine logs it, and play goes on.
        /// </summary>
        public static void Call(object target, string what, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException ? e.InnerException : e;
                Print(inner.GetType().Name + ": " + inner.Message + " (in " + target?.GetType().Name + "." + what + ")");
            }
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static HashSet<string> down = new HashSet<string>();

        public static bool GetButtonDown(string buttonName)
        {
            // A name that was never pressed just gives false, unlike Unity, which throws for a
            // button that is not set up in its input settings.
            return down.Contains(buttonName);
        }

        /// <summary>
        /// Host side: the button is down for the next frame.
        /// </summary>
        public static void Press(string buttonName)
        {
            down.Add(buttonName);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Player.Print("log: " + message);
        }

        public static void LogError(object message)
        {
            Player.Print("error: " + message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Player.Print("quit");
            Player.quit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!Player.builders.ContainsKey(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build");
                return;
            }
            Player.sceneToLoad = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}
