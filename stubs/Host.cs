// Stand-in for the Unity engine's player loop: the host (the example or a test) runs frames, holds
// and releases keys, moves the mouse and resets the engine's state. Also Time, Input, Cursor,
// Application and SceneManager.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        // Frame lengths are far longer than this, so float sums of them still reach their waits.
        private const double Slack = 1e-4;
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static int scene;
        private static int frame;
        private static double clock;

        /// <summary>
        /// Runs one frame: Start for behaviours that have not started, Update for each, then the
        /// coroutines whose wait is over. Only active, enabled behaviours of the current scene run.
        /// </summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            var live = behaviours.FindAll(Runs);
            foreach (var behaviour in live)
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    GameObject.Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in live)
            {
                if (Runs(behaviour))
                {
                    GameObject.Call(behaviour, "Update");
                }
            }
            // Unity stops an object's coroutines when the object is deactivated. Here routines
            // keep stepping whatever the owner's active or enabled state, and only Unload or
            // StopRoutine ends them early.
            foreach (var routine in routines.ToArray())
            {
                if (routines.Contains(routine) && frame > routine.frame && clock >= routine.until - Slack)
                {
                    Step(routine);
                }
            }
            Input.EndFrame();
        }

        public static void Hold(KeyCode key)
        {
            if (Input.held.Add(key))
            {
                Input.down.Add(key);
            }
        }

        public static void Release(KeyCode key) => Input.held.Remove(key);

        /// <summary>The mouse motion for the next frame.</summary>
        public static void MoveMouse(float x, float y)
        {
            Input.mouseX = x;
            Input.mouseY = y;
        }

        /// <summary>Puts the engine back as it is when the game starts, with no objects.</summary>
        public static void Reset()
        {
            Unload();
            SceneManager.active = default;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.held.Clear();
            Input.EndFrame();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1f;
            AudioListener.pause = false;
            RenderSettings.skybox = null;
            RenderSettings.fogColor = default;
            QualitySettings.SetQualityLevel(0, false);
        }

        internal static void Register(MonoBehaviour behaviour)
        {
            behaviour.scene = scene;
            behaviours.Add(behaviour);
        }

        internal static void Unload()
        {
            scene++;
            behaviours.Clear();
            routines.Clear();
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) =>
            Step(new Routine { owner = owner, body = body });

        internal static void StopRoutine(IEnumerator body) => routines.RemoveAll(r => r.body == body);

        private static bool Runs(MonoBehaviour behaviour) =>
            behaviour.scene == scene && behaviour.awake && behaviour.enabled && behaviour.gameObject.active;

        private static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.until = clock + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
            if (routine.owner.scene == scene && !routines.Contains(routine))
            {
                routines.Add(routine);
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { E, W, A, S, D, LeftShift, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static float mouseX;
        internal static float mouseY;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));

        /// <summary>
        /// Unity smooths GetAxis for keyboard axes. Here it equals GetAxisRaw, so a held key gives
        /// 1 at once.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        public static float GetAxisRaw(string axisName) => axisName switch
        {
            "Horizontal" => Pair(KeyCode.D, KeyCode.A),
            "Vertical" => Pair(KeyCode.W, KeyCode.S),
            "Mouse X" => mouseX,
            "Mouse Y" => mouseY,
            _ => throw new ArgumentException("Input axis " + axisName + " is not set up"),
        };

        /// <summary>Key presses and mouse motion last one frame.</summary>
        internal static void EndFrame()
        {
            down.Clear();
            mouseX = mouseY = 0f;
        }

        private static float Pair(KeyCode plus, KeyCode minus) => (GetKey(plus) ? 1f : 0f) - (GetKey(minus) ? 1f : 0f);
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// This only raises quitting, and nothing stops running, whereas Unity's player shuts down.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static Scene active;

        /// <summary>Loads in single mode: the objects of the scene before get no more frames.</summary>
        public static void LoadScene(string sceneName)
        {
            // Unity finishes a LoadScene in the next frame. Here the active scene changes and the
            // old behaviours and coroutines stop at once.
            active = new Scene { name = sceneName };
            Host.Unload();
        }

        public static Scene GetActiveScene() => active;
    }
}
