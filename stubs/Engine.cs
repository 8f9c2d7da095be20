// Stand-in for the Unity engine's player loop, time, coroutines and scenes: a plain replacement
// written for the game's scripts, not Unity's code. Engine.Frame is the host's call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly Dictionary<Object, float> pendingDestroys = new Dictionary<Object, float>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frameCount;
        static bool building;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        /// <summary>Runs one frame of deltaTime seconds: Start, physics, FixedUpdate, Update,
        /// due coroutines, due Destroys.</summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.destroyed && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // Bodies only move by their velocity here, with no gravity or collisions, unlike a
            // Unity Rigidbody, which falls under gravity by default.
            foreach (Rigidbody body in components.OfType<Rigidbody>().ToList())
                if (body.gameObject.activeInHierarchy) body.transform.position += body.velocity * deltaTime;
            // FixedUpdate runs exactly once per frame here, whatever deltaTime is, unlike Unity,
            // which runs it zero or more times per frame at its fixed timestep. LateUpdate is
            // never sent.
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in Behaviours())
                    if (!b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner.destroyed) routines.Remove(routine);
                else if (frameCount > routine.frame && Time.time >= routine.resumeAt) Step(routine);
            }
            foreach (KeyValuePair<Object, float> pending in pendingDestroys.ToList())
                if (Time.time >= pending.Value)
                {
                    pendingDestroys.Remove(pending.Key);
                    DestroyNow(pending.Key);
                }
        }

        static List<MonoBehaviour> Behaviours() => components.OfType<MonoBehaviour>().ToList();

        internal static bool Call(MonoBehaviour behaviour, string methodName)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method is null) continue;
                method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                return true;
            }
            return false;
        }

        internal static void Wake(MonoBehaviour behaviour)
        {
            if (building || behaviour.awoken || behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) return;
            behaviour.awoken = true;
            Call(behaviour, "Awake");
        }

        internal static void WakeAll()
        {
            if (building) return;
            foreach (MonoBehaviour b in Behaviours()) Wake(b);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frameCount;
            // Any yielded value other than WaitForSeconds waits one frame here, so a yielded
            // nested coroutine is not waited for, as it would be in Unity.
            routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            float due = Time.time + t;
            if (!pendingDestroys.TryGetValue(obj, out float earlier) || due < earlier) pendingDestroys[obj] = due;
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform.children.ToList()) DestroyNow(child.gameObject);
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                    components.Remove(component);
                }
                objects.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                components.Remove(component);
            }
        }

        internal static void LoadScene(string sceneName)
        {
            // The scene changes at once inside the call here, unlike Unity, which finishes
            // SceneManager.LoadScene in the next frame.
            foreach (GameObject gameObject in objects.ToList()) DestroyNow(gameObject);
            pendingDestroys.Clear();
            routines.Clear();
            SceneManager.active = new Scene { name = sceneName };
            building = true;
            try { SceneManager.RaiseLoaded(); }
            finally { building = false; }
            WakeAll();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static Scene active;

        /// <summary>Host event: its handlers build the objects of the scene being loaded.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);

        internal static void RaiseLoaded() => sceneLoaded?.Invoke(active, LoadSceneMode.Single);
    }
}
