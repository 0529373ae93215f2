// Stand-in for Unity's engine (not Unity itself): the engine's part, running the scene one frame at a time.
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // One frame as Unity runs it: Start for what is new, Update, Start for what Update made,
        // physics, then what was destroyed leaves the scene and the frame's presses end.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            StartNew();
            foreach (MonoBehaviour behaviour in Running<MonoBehaviour>())
            {
                Call(behaviour, "Update", null);
            }
            StartNew();
            // Unity steps physics before Update at a fixed timestep; here bodies move once, after
            // Update, by this frame's deltaTime.
            foreach (Rigidbody body in Running<Rigidbody>())
            {
                body.transform.position = body.transform.position + body.velocity * deltaTime;
            }
            scene.RemoveAll(found => IsDestroyed(found.transform));
            destroyed.Clear();
            Input.EndFrame();
        }

        // Empties the scene and the input, for a host that starts afresh.
        public static void Clear()
        {
            scene.Clear();
            destroyed.Clear();
            started.Clear();
            Input.Clear();
        }

        static List<T> Running<T>()
        {
            return scene.Where(found => found.activeSelf).SelectMany(found => found.components.OfType<T>()).ToList();
        }

        static void StartNew()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Running<MonoBehaviour>().Where(started.Add).ToList()).Count > 0)
            {
                fresh.ForEach(behaviour => Call(behaviour, "Start", null));
            }
        }

        static bool IsDestroyed(Transform transform)
        {
            return transform != null && (destroyed.Contains(transform.gameObject) || IsDestroyed(transform.parent));
        }

        // As in Unity, an exception thrown by a script is written to the console and the frame goes on.
        internal static void Call(MonoBehaviour behaviour, string methodName, object value)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"{e.InnerException.GetType().Name} in {behaviour.GetType().Name}.{methodName}: {e.InnerException.Message}");
            }
        }
    }
}
