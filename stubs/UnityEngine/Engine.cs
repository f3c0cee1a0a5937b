// Stand-in for Unity's engine, which can't be had here: the host side, the running scene and its frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        /// <summary>The keys held down in this frame, and a click for the next OnGUI.</summary>
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector2? click;
        /// <summary>The labels and buttons drawn in the last frame.</summary>
        public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();
        public static bool quit;
        internal static readonly List<(GameObject target, float time)> destroys = new List<(GameObject, float)>();
        private static HashSet<(GameObject, GameObject)> triggers = new HashSet<(GameObject, GameObject)>();
        private static HashSet<(GameObject, GameObject)> solids = new HashSet<(GameObject, GameObject)>();

        public static void Reset()
        {
            scene.Clear();
            keys.Clear();
            click = null;
            drawn.Clear();
            quit = false;
            destroys.Clear();
            triggers.Clear();
            solids.Clear();
            Time.timeScale = 1f;
            Application.loadedLevelName = "";
            Application.pendingLevel = null;
        }

        /// <summary>Runs one frame in Unity's order; true when it ended by loading a level.</summary>
        public static bool Frame()
        {
            List<Behaviour> fresh;
            while ((fresh = Behaviours().Where(b => b.enabled && !b.started).ToList()).Count > 0)
                foreach (Behaviour b in fresh)
                {
                    b.started = true;
                    if (b is AudioSource audio && audio.playOnAwake)
                        audio.Play();
                    // Only Start is sent when a behaviour first runs. Unity sends Awake and
                    // OnEnable before it, so scripts get neither of those here.
                    Send(b, "Start");
                }
            Contacts();
            foreach (Behaviour b in Behaviours().Where(b => b.enabled && b.started).ToList())
                Send(b, "Update");
            drawn.Clear();
            foreach (Behaviour b in Behaviours().Where(b => b.enabled && b.started).ToList())
                Send(b, "OnGUI");
            click = null;

            List<GameObject> due = new List<GameObject>();
            for (int i = destroys.Count - 1; i >= 0; i--)
            {
                float left = destroys[i].time - Time.deltaTime;
                if (left <= 0)
                {
                    due.Add(destroys[i].target);
                    destroys.RemoveAt(i);
                }
                else
                    destroys[i] = (destroys[i].target, left);
            }
            foreach (GameObject g in due)
                Remove(g);

            if (Application.pendingLevel == null)
                return false;
            scene.RemoveAll(g => !g.kept);
            Application.loadedLevelName = Application.pendingLevel;
            Application.pendingLevel = null;
            Application.pendingBuild();
            return true;
        }

        private static IEnumerable<Behaviour> Behaviours()
        {
            return scene.SelectMany(g => g.components.OfType<Behaviour>());
        }

        private static void Remove(GameObject g)
        {
            scene.Remove(g);
            foreach (Transform child in g.transform.children)
                Remove(child.gameObject);
        }

        /// <summary>Calls the message on the script by name, as Unity does; a script's exception is logged.</summary>
        private static void Send(Component script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(script, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        private static void SendAll(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, arg);
        }

        /// <summary>
        /// Overlapping boxes of enabled colliders: trigger enter, stay and exit where either is a trigger,
        /// collision enter where both are solid. Nothing is pushed back.
        /// </summary>
        private static void Contacts()
        {
            HashSet<(GameObject, GameObject)> nowTriggers = new HashSet<(GameObject, GameObject)>();
            HashSet<(GameObject, GameObject)> nowSolids = new HashSet<(GameObject, GameObject)>();
            // Unlike Unity, which needs a Rigidbody on one of the objects before it sends trigger
            // or collision messages, any two overlapping enabled colliders get them here.
            List<GameObject> bodies = scene.Where(g => g.components.OfType<Collider>().Any()).ToList();
            for (int i = 0; i < bodies.Count; i++)
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    GameObject a = bodies[i], b = bodies[j];
                    Collider triggerA = null, triggerB = null;
                    bool solid = false;
                    foreach (Collider ca in a.components.OfType<Collider>())
                        foreach (Collider cb in b.components.OfType<Collider>())
                            if (ca.enabled && cb.enabled && Overlap(ca, cb))
                            {
                                if (!ca.isTrigger && !cb.isTrigger)
                                    solid = true;
                                else if (triggerA == null)
                                {
                                    triggerA = ca;
                                    triggerB = cb;
                                }
                            }
                    // Messages go once per object pair, using the first overlapping trigger pair
                    // found. Unity sends them for each overlapping collider pair.
                    if (triggerA != null)
                    {
                        string message = triggers.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                        nowTriggers.Add((a, b));
                        SendAll(a, message, triggerB);
                        SendAll(b, message, triggerA);
                    }
                    if (solid)
                    {
                        nowSolids.Add((a, b));
                        if (!solids.Contains((a, b)))
                        {
                            SendAll(a, "OnCollisionEnter", new Collision { gameObject = b });
                            SendAll(b, "OnCollisionEnter", new Collision { gameObject = a });
                        }
                    }
                }
            foreach ((GameObject a, GameObject b) in triggers.Except(nowTriggers).ToList())
                if (scene.Contains(a) && scene.Contains(b))
                {
                    SendAll(a, "OnTriggerExit", b.GetComponent<Collider>());
                    SendAll(b, "OnTriggerExit", a.GetComponent<Collider>());
                }
            triggers = nowTriggers;
            solids = nowSolids;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            Vector3 sa = a is BoxCollider boxA ? boxA.size : Vector3.one;
            Vector3 sb = b is BoxCollider boxB ? boxB.size : Vector3.one;
            return System.Math.Abs(d.x) * 2 < sa.x + sb.x && System.Math.Abs(d.y) * 2 < sa.y + sb.y && System.Math.Abs(d.z) * 2 < sa.z + sb.z;
        }
    }
}
