// Stand-in for the Unity engine's player loop (not Unity API): the one world of objects, scene
// loads through the host's builders, the lifecycle messages, coroutines and a game clock that
// advances in fixed frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const float Frame = 1 / 60f;

        /// <summary>The host's scene builders by scene name.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene { get; private set; }
        public static bool Quitting { get; private set; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static string nextScene;
        static KeyCode? pressed;
        internal static KeyCode? keyUp;
        internal static int frameCount;
        internal static double time, realtime;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double until;
            public bool endOfFrame;
        }

        public static IEnumerable<GameObject> Objects
        {
            get { return objects; }
        }

        /// <summary>Starts the game anew: every object goes, PlayerPrefs are read, the first scene loads.</summary>
        public static void Start(string firstScene)
        {
            foreach (GameObject go in objects.ToList())
            {
                Destroy(go);
            }
            routines.Clear();
            Quitting = false;
            pressed = null;
            PlayerPrefs.Load();
            Load(firstScene);
        }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Frame) && !Quitting; i++)
            {
                Step();
            }
        }

        /// <summary>The key reads as released during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        public static void Quit()
        {
            // Unlike a Unity player, which exits, this only sets a flag that ends Run's loop.
            Send("OnApplicationQuit");
            Quitting = true;
        }

        /// <summary>Sends a message such as OnApplicationPause to every live script.</summary>
        public static void Send(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in Behaviours().Where(Live).ToList())
            {
                Call(mb, message, args);
            }
        }

        /// <summary>Takes an object built for a scene out of the world, as a prefab asset that never wakes.</summary>
        public static void Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Prefab(child.gameObject);
            }
        }

        internal static void LoadScene(string name)
        {
            nextScene = name;
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        static void Load(string name)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                Destroy(go);
            }
            nextScene = null;
            Scene = name;
            building = true;
            Scenes[name]();
            building = false;
            foreach (GameObject go in objects.ToList())
            {
                WakeOne(go);
            }
        }

        static void Step()
        {
            frameCount++;
            time += Frame * Time.timeScale;
            realtime += Frame;
            Time.deltaTime = Frame * Time.timeScale;
            keyUp = pressed;
            pressed = null;
            List<MonoBehaviour> list = Behaviours().ToList();
            foreach (MonoBehaviour mb in list)
            {
                if (Live(mb) && mb.awoken && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in list)
            {
                if (Live(mb) && mb.started)
                {
                    Call(mb, "Update");
                }
            }
            foreach (Routine r in routines.Where(r => !r.endOfFrame).ToList())
            {
                if (frameCount >= r.frame && time >= r.until)
                {
                    Resume(r);
                }
            }
            foreach (Routine r in routines.Where(r => r.endOfFrame).ToList())
            {
                r.endOfFrame = false;
                Resume(r);
            }
            keyUp = null;
            if (nextScene != null)
            {
                Load(nextScene);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(go => go.components.OfType<MonoBehaviour>());
        }

        static bool Live(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour mb, string message, params object[] args)
        {
            if (!methods.TryGetValue((mb.GetType(), message), out MethodInfo m))
            {
                m = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(mb.GetType(), message)] = m;
            }
            try
            {
                m?.Invoke(mb, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the game goes on.
                Debug.LogError(e.InnerException);
            }
        }

        /// <summary>Awake of every script of the object, and of its children, that is newly active.</summary>
        internal static void Wake(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy)
            {
                return;
            }
            WakeOne(go);
            foreach (Transform child in go.transform.children.ToList())
            {
                Wake(child.gameObject);
            }
        }

        static void WakeOne(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!mb.awoken && Live(mb))
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Resume(r);
        }

        static void Resume(Routine r)
        {
            // A coroutine stops with its object.
            if (!Live(r.owner) || !r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frameCount + 1;
            r.until = 0;
            if (r.steps.Current is WaitForSeconds w)
            {
                r.until = time + w.seconds;
            }
            else if (r.steps.Current is WaitForEndOfFrame)
            {
                r.frame = frameCount;
                r.endOfFrame = true;
            }
        }

        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            // Fields that point inside the original's hierarchy point at the matching copies.
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only fields that hold an object directly are pointed at the copies;
                        // objects inside lists or arrays keep pointing into the original, whereas
                        // Unity remaps serialized references there too.
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object to))
                        {
                            f.SetValue(c, to);
                        }
                    }
                }
            }
            Wake(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.position = source.transform.position;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            copy.transform.SetParent(parent, false);
            copy.SetActive(source.activeSelf);
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // A shallow memberwise copy: private and non-serialized fields are copied too, and
                // lists are shared with the original, where Unity copies serialized fields only
                // and gives the clone its own lists.
                Component clone = (Component)c.Copy();
                if (clone is MonoBehaviour mb)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        internal static void Destroy(Object obj)
        {
            // No OnDisable or OnDestroy message is sent here, unlike Unity.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                }
                go.transform.SetParent(null, false);
                objects.Remove(go);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
        }
    }
}
