// Stand-in for Unity's engine (UnityEngine): time, logging, application, storage, input, plain
// axis-aligned physics, media and immediate GUI, with the members that src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime => Host.FrameTime;
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message?.ToString() ?? "Null");
        public static void LogError(object message) => Host.Write("Error: " + message);
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the ray as a line in the Scene
        /// view while the editor runs.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Always LinuxPlayer in this stub, unlike Unity, which reports the platform the game is
        /// actually running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url) => Host.Write("[OpenURL] " + url);

        public static void Quit()
        {
            Host.Write("[Application] quit");
            Host.Quitting = true;
        }

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out var v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
    }

    public enum KeyCode { Escape = 27 }

    /// <summary>Axes and keys are what the host set.</summary>
    public static class Input
    {
        public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
        /// <summary>
        /// True in every frame that the host lists the key, just like GetKey, unlike Unity, where
        /// it is true only in the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>Axis-aligned: the object's rotation is not applied.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal float Min(int axis) => Centre[axis] - Extent(axis);
        internal float Max(int axis) => Centre[axis] + Extent(axis);
        Vector3 Centre => transform.position + Vector3.Scale(center, transform.lossyScale);
        float Extent(int axis) => Math.Abs(Vector3.Scale(size, transform.lossyScale)[axis]) / 2;
    }

    /// <summary>rpm is set by whatever drives the wheel.</summary>
    public class WheelCollider : Collider
    {
        public float rpm;
    }

    public static class Physics
    {
        /// <summary>Hits active, enabled box colliders on the mask's layers within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            Vector3 d = direction.normalized;
            foreach (var box in Host.Colliders().Where(b => (layerMask & (1 << b.gameObject.layer)) != 0))
            {
                // near starts at 0, so a ray that starts inside a box hits it in this stub, unlike
                // Unity, where a collider that holds the ray's origin is not detected.
                float near = 0, far = maxDistance;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    if (Math.Abs(d[axis]) < 1e-6f)
                    {
                        if (origin[axis] < box.Min(axis) || origin[axis] > box.Max(axis)) far = -1;
                        continue;
                    }
                    float t1 = (box.Min(axis) - origin[axis]) / d[axis], t2 = (box.Max(axis) - origin[axis]) / d[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far) return true;
            }
            return false;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0;
    }

    public class Animation : Behaviour
    {
        string playing;
        public void CrossFade(string animation) => playing = animation;
        public bool IsPlaying(string name) => playing == name;
    }

    /// <summary>No sound device here: nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Material : Object { }

    /// <summary>Labels are kept for the host to show; Button is true in the frame the host clicks its text.</summary>
    public static class GUILayout
    {
        public static void Label(string text) => Host.gui.Add(text);

        public static bool Button(string text)
        {
            Host.gui.Add("[" + text + "]");
            return Host.guiClick == text;
        }

        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
