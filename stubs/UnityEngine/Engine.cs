// Stand-in for the Unity engine's player loop (not Unity's code): messages found by name, frames,
// coroutines, destruction at the end of the frame and scene loading (scenes from stubs/Scenes.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float until;
        }

        // Scene objects in creation order; prefabs are not among them.
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static bool building;
        internal static int levelToLoad = -1;
        public static bool quit;

        // Calls a message (Awake, Start, Update, OnDestroy, OnTriggerEnter...) if the component has one.
        internal static void Send(Component c, string message, params object[] args)
        {
            (Type, string) key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = method;
            }
            if (method != null)
            {
                Call(c, method, args);
            }
        }

        // As in the engine, a script's exception is reported and the game goes on.
        internal static void Call(Component c, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(c, args);
            }
            catch (Exception e) when (e is TargetInvocationException || e is ArgumentException || e is TargetParameterCountException)
            {
                Exception cause = e.InnerException ?? e;
                Console.WriteLine(c.GetType().Name + "." + method.Name + ": " + cause.GetType().Name + ": " + cause.Message);
            }
        }

        // One frame: Start for what is new, then the player's action, Update, coroutines, destruction
        // and a pending scene load.
        public static void Frame(Action action = null)
        {
            Time.now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            action?.Invoke();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && Runs(b))
                {
                    Send(b, "Update");
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.gameObject.destroyed)
                {
                    routines.Remove(r);
                }
                else if (Time.now >= r.until)
                {
                    routines.Remove(r);
                    Resume(r);
                }
            }
            Input.down = null;
            foreach (GameObject g in doomed.ToArray())
            {
                DestroyNow(g);
            }
            doomed.Clear();
            if (levelToLoad >= 0)
            {
                Load(levelToLoad);
            }
        }

        // Enabled, on an active object that is still there.
        private static bool Runs(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.destroyed;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
            {
                foreach (Component c in g.components)
                {
                    if (c is MonoBehaviour b)
                    {
                        found.Add(b);
                    }
                }
            }
            return found;
        }

        // Runs a coroutine to its next yield; WaitForSeconds counts scaled game time.
        internal static void Resume(Routine r)
        {
            if (r.steps.MoveNext())
            {
                r.until = Time.now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
                routines.Add(r);
            }
        }

        // Awake for the components of a scene object that has become active.
        internal static void Wake(GameObject g)
        {
            if (building || !g.activeInHierarchy || !objects.Contains(g))
            {
                return;
            }
            foreach (Component c in g.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.awoken && !g.destroyed)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
            }
            foreach (Transform child in g.transform)
            {
                Wake(child.gameObject);
            }
        }

        internal static void DestroyNow(GameObject g)
        {
            if (g.destroyed)
            {
                return;
            }
            foreach (Transform child in g.transform)
            {
                DestroyNow(child.gameObject);
            }
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    Send(b, "OnDestroy");
                }
            }
            objects.Remove(g);
            g.transform.parent = null;
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.activeSelf = original.activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    copy.components.Add(c.CopyTo(copy));
                }
            }
            foreach (Transform child in original.transform)
            {
                Clone(child.gameObject, copy.transform);
            }
            return copy;
        }

        // Takes a built object tree out of the scene, to be instantiated later.
        internal static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (Transform child in g.transform)
            {
                Prefab(child.gameObject);
            }
            return g;
        }

        // Destroys every object not kept, builds the scene and wakes it.
        public static void Load(int scene)
        {
            levelToLoad = -1;
            foreach (GameObject g in objects.ToArray())
            {
                if (g.transform.parent == null && !g.kept)
                {
                    DestroyNow(g);
                }
            }
            building = true;
            Scenes.Build(scene);
            building = false;
            foreach (GameObject g in objects.ToArray())
            {
                if (g.transform.parent == null)
                {
                    Wake(g);
                }
            }
            Console.WriteLine("scene " + scene);
        }

        // A fresh start: no objects, kept or not, no saved values, time running.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
            {
                DestroyNow(g);
            }
            doomed.Clear();
            routines.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            levelToLoad = -1;
            quit = false;
        }
    }
}
