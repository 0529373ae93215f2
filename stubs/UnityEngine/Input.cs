// Stand-in for Unity's engine (not Unity itself): input, time, the application and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        A,
        D,
        E,
        S,
        W
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<int> clicked = new HashSet<int>();

        // The key is down for the next frame only and held until released.
        public static void Press(KeyCode key)
        {
            held.Add(key);
            down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        // The mouse button is down for the next frame only.
        public static void Click(int button)
        {
            clicked.Add(button);
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(Enum.Parse<KeyCode>(name, true));
        }

        public static bool GetMouseButtonDown(int button)
        {
            return clicked.Contains(button);
        }

        internal static void EndFrame()
        {
            down.Clear();
            clicked.Clear();
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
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
        static Scene active;

        public static void LoadScene(string sceneName)
        {
            // The name changes at once and no object leaves the scene, unlike Unity, where
            // LoadScene finishes in the next frame and unloads the old scene's objects.
            active.name = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
