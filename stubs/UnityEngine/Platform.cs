// Stand-in for Unity: Application, Time, Screen, QualitySettings, Cursor, Debug and the Input System's PlayerInput.
// Not the real engine: values are kept and read back; time is game time, one fixed step a frame.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Settings are plain fields that are kept and read back; Time moves only through Advance, by
    /// one fixedDeltaTime each time, scaled by timeScale for time and deltaTime.
    /// </summary>
    public static class Application
    {
        static string dataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");

        /// <summary>Where the save files go: the host sets it (default save/ under the working directory).</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            // Settable here, unlike Unity, where this path is read-only.
            set => dataPath = value;
        }

        public static int targetFrameRate = -1;

        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float deltaTime => fixedDeltaTime * timeScale;

        internal static void Advance()
        {
            frameCount++;
            time += deltaTime;
            unscaledTime += fixedDeltaTime;
        }

        internal static void Reset()
        {
            time = unscaledTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public struct Resolution
    {
        public int width, height;

        public override string ToString() => width + " x " + height;
    }

    public static class Screen
    {
        public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };
        public static bool fullScreen = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution.width = width;
            currentResolution.height = height;
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogException(Exception exception) => Console.WriteLine(exception);
    }
}

namespace UnityEngine.InputSystem
{
    public enum InputActionPhase { Disabled, Waiting, Started, Performed, Canceled }

    public class PlayerInput : MonoBehaviour
    {
        public string currentControlScheme = "Keyboard";
    }

    public class InputAction
    {
        public struct CallbackContext
        {
            readonly object value;

            /// <summary>What the device did: the host plays the device.</summary>
            public CallbackContext(InputActionPhase phase, object value)
            {
                this.phase = phase;
                this.value = value;
            }

            public InputActionPhase phase { get; }
            public bool started => phase == InputActionPhase.Started;
            public bool performed => phase == InputActionPhase.Performed;
            public bool canceled => phase == InputActionPhase.Canceled;

            /// <summary>
            /// A value of another type gives default, unlike the Input System, which throws.
            /// </summary>
            public T ReadValue<T>() where T : struct => value is T t ? t : default;
        }
    }
}
