// Stand-in for Unity (UnityEngine and UnityEngine.SceneManagement): screen, input, time, the
// application and scenes, with the state that a host sets in Unity's place.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer,
    }

    public enum SystemLanguage
    {
        English,
        Japanese,
    }

    public enum ScreenOrientation
    {
        LandscapeLeft,
        LandscapeRight,
    }

    public enum KeyCode
    {
        Escape,
        Home,
        Menu,
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;

        public static int height { get; private set; } = 1080;

        public static ScreenOrientation orientation { get; set; }

        public static int sleepTimeout { get; set; }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>
    /// The host sets the state with SetMouseButton and SetKey; it holds until the host changes it.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<int> buttons = new HashSet<int>();
        static readonly HashSet<int> pressed = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static void SetMouseButton(int button, bool down)
        {
            if (!down)
            {
                buttons.Remove(button);
            }
            else if (buttons.Add(button))
            {
                pressed.Add(button);
            }
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        public static bool GetMouseButton(int button) => buttons.Contains(button);

        // True only in the frame that follows the press.
        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);

        public static bool GetKey(KeyCode key) => keys.Contains(key);

        internal static void EndFrame()
        {
            pressed.Clear();
        }

        internal static void Clear()
        {
            buttons.Clear();
            pressed.Clear();
            keys.Clear();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static RuntimePlatform platform { get; set; }

        public static SystemLanguage systemLanguage { get; set; }

        // Ends the host's frame loop: Engine.Frame returns false from now on.
        public static void Quit()
        {
            Engine.quit = true;
        }

        public static void LoadLevel(string name)
        {
            int index = SceneManager.buildScenes.IndexOf(name);
            if (index < 0)
            {
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build settings");
                return;
            }
            SceneManager.Load(index);
        }
    }

    public class AsyncOperation
    {
        internal readonly int sceneIndex;

        internal AsyncOperation(int sceneIndex)
        {
            this.sceneIndex = sceneIndex;
        }

        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();
        static Scene active;

        /// <summary>
        /// The scene names of the build settings, in build order; the host fills it.
        /// </summary>
        public static readonly List<string> buildScenes = new List<string>();

        public static int sceneCountInBuildSettings => buildScenes.Count;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// The scene loads at the start of the next frame that finds allowSceneActivation set.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation(sceneBuildIndex);
            pending.Add(operation);
            return operation;
        }

        internal static void ActivatePending()
        {
            foreach (var operation in pending.ToArray())
            {
                if (operation.allowSceneActivation)
                {
                    pending.Remove(operation);
                    Load(operation.sceneIndex);
                }
            }
        }

        // Ends every object that DontDestroyOnLoad did not keep; the host then builds the scene's own.
        internal static void Load(int index)
        {
            foreach (var o in Engine.objects.ToArray())
            {
                if (!o.kept)
                {
                    Object.DestroyImmediate(o);
                }
            }
            active = new Scene { name = buildScenes[index], buildIndex = index };
        }
    }
}
