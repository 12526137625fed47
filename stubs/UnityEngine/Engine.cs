//Stand-in for the Unity engine: the frame loop that calls the scripts as Unity does, and the host's controls
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        //Game time of one frame, in seconds
        public const float step = 0.02f;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static double now;
        static List<GameObject> doomed = new List<GameObject>();
        static List<Invocation> invocations = new List<Invocation>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string levelToLoad;

        //Buttons down this frame, and the axes as they are held
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        //Where Debug.Log lines and scene loads go
        public static Action<string> log = s => { };

        public static string sceneName { get; private set; }

        //The live game objects, in the order they were made
        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        //Destroys the scene's objects and builds the named scene
        public static void LoadScene(string name)
        {
            foreach (GameObject obj in objects.ToList())
            {
                DestroyNow(obj);
            }
            levelToLoad = null;
            sceneName = name;
            log("Loaded scene " + name);
            scenes[name]();
        }

        //Held down for the next frame
        public static void Press(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        //The microphone's sound level, 0 to 1
        public static void SetNoise(float level)
        {
            Microphone.level = level;
        }

        //Whether the machine has a microphone
        public static void SetMicrophone(bool present)
        {
            Microphone.present = present;
        }

        //Runs frames for the given game time, one at the least
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / step));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        //One frame: bodies move, Start before a behaviour's first Update, Update, due invokes, then destroys and level loads
        public static void Frame()
        {
            now += step;
            List<GameObject> live = objects.ToList();
            foreach (GameObject obj in live)
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    obj.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * step;
                }
            }
            List<MonoBehaviour> behaviours = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.gameObject.destroyed)
                {
                    Call(behaviour, "Update");
                }
            }
            Invocation due = NextDue();
            while (due != null)
            {
                invocations.Remove(due);
                if (due.repeat > 0)
                {
                    due.time += due.repeat;
                    invocations.Add(due);
                }
                Call(due.target, due.method);
                due = NextDue();
            }
            keysDown.Clear();
            foreach (GameObject obj in doomed.ToList())
            {
                DestroyNow(obj);
            }
            doomed.Clear();
            if (levelToLoad != null)
            {
                LoadScene(levelToLoad);
            }
        }

        internal static void LoadLevel(string name)
        {
            levelToLoad = name;
        }

        internal static void Destroy(GameObject obj)
        {
            doomed.Add(obj);
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, time = now + delay, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == target && i.method == method);
        }

        static Invocation NextDue()
        {
            return invocations.Where(i => i.time <= now + 1e-6).OrderBy(i => i.time).FirstOrDefault();
        }

        //Calls its behaviours' OnDestroy, takes the object's children with it and cancels its behaviours' invokes
        static void DestroyNow(GameObject obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>())
            {
                Call(behaviour, "OnDestroy");
            }
            foreach (Transform child in obj.transform.children.ToList())
            {
                DestroyNow(child.gameObject);
            }
            obj.transform.parent = null;
            objects.Remove(obj);
            invocations.RemoveAll(i => i.target.gameObject == obj);
        }

        //Calls the method found by name on the most derived class that declares it, private ones too
        static void Call(MonoBehaviour target, string name)
        {
            for (Type type = target.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double time;
            public float repeat;
        }
    }

    /// <summary>
    /// Only Start, Update, OnDestroy and invoked methods are ever called here; Unity also calls
    /// Awake, OnEnable, FixedUpdate and LateUpdate.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Schedule(this, methodName, time, repeatRate);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }
    }
}
