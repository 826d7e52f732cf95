// Stand-in for the Unity engine's player loop: opens a scene from the builder registered under its
// name and runs it one frame at a time, calling the scripts' methods by name as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string pending;
        internal static int frame;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        public static string scene { get; private set; }

        public static void RegisterScene(string name, Action build) => builders[name] = build;

        /// <summary>
        /// The old scene's objects go; static fields keep their values.
        /// </summary>
        public static void Open(string name)
        {
            foreach (var o in objects.ToList()) Remove(o);
            objects.Clear();
            coroutines.Clear();
            doomed.Clear();
            touching.Clear();
            pending = null;
            scene = name;
            // A name with no builder still clears the old scene and leaves an empty one, whereas
            // Unity refuses to load a scene missing from the build and keeps the current one.
            if (builders.TryGetValue(name, out var build)) build();
            else Debug.Log("Scene " + name + " was asked for; it is not part of this program");
        }

        /// <summary>
        /// One frame of the given real time, with these keys held.
        /// </summary>
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            frame++;
            Input.NextFrame(keys);
            Time.deltaTime = seconds * Time.timeScale;

            // Only Start, Update, LateUpdate and the trigger enter and exit messages are ever sent
            // here; unlike Unity, no Awake, OnEnable, FixedUpdate or OnTriggerStay reaches a
            // script.
            List<MonoBehaviour> fresh;
            while ((fresh = Behaviours().Where(b => !b.started).ToList()).Count > 0)
                foreach (var b in fresh.Where(b => b.isActiveAndEnabled))
                {
                    b.started = true;
                    Send(b, "Start");
                }

            Physics();
            foreach (var b in Behaviours().Where(b => b.started && b.isActiveAndEnabled)) Send(b, "Update");
            foreach (var c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.frame != frame && (c.wait -= Time.deltaTime) <= 0 && !c.Step()) coroutines.Remove(c);
            }
            foreach (var b in Behaviours().Where(b => b.started && b.isActiveAndEnabled)) Send(b, "LateUpdate");

            foreach (var o in doomed.ToList()) Remove(o);
            doomed.Clear();
            if (pending != null) Open(pending);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.isActiveAndEnabled).ToList();

        /// <summary>
        /// Trigger messages go to every behaviour of both objects, each with the other's collider.
        /// </summary>
        static void Physics()
        {
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (Overlap(live[i], live[j])) now.Add((live[i], live[j]));
            foreach (var (a, b) in now.Except(touching).ToList()) Trigger(a, b, "OnTriggerEnter");
            foreach (var (a, b) in touching.Except(now).Where(p => live.Contains(p.Item1) && live.Contains(p.Item2)).ToList())
                Trigger(a, b, "OnTriggerExit");
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 p = a.transform.position - b.transform.position, s = (a.size + b.size) / 2;
            return Math.Abs(p.x) < s.x && Math.Abs(p.y) < s.y && Math.Abs(p.z) < s.z;
        }

        /// <summary>
        /// Any two enabled box colliders trigger each other here, with no isTrigger flag or
        /// Rigidbody involved, whereas Unity sends trigger messages only when one of the pair is a
        /// trigger and one has a Rigidbody.
        /// </summary>
        static void Trigger(BoxCollider a, BoxCollider b, string message)
        {
            foreach (var script in a.gameObject.GetComponents<MonoBehaviour>()) Send(script, message, b);
            foreach (var script in b.gameObject.GetComponents<MonoBehaviour>()) Send(script, message, a);
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject o)
            {
                foreach (var child in o.transform.children.ToList()) Remove(child.gameObject);
                foreach (var c in o.components) c.destroyed = true;
                o.transform.parent = null;
                objects.Remove(o);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
        }
    }
}
