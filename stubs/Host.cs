/*
 * Stand-in for Unity's API, not Unity itself: scenes, and the host's part of the engine, which the
 * example or a test drives: a fresh engine state, one frame at a time, and clicks on the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static int frameCount { get; private set; }
        internal static bool inFrame;

        public static void Reset()
        {
            SceneManager.Reset();
            frameCount = 0;
            inFrame = false;
            Time.timeScale = 1f;
            Time.deltaTime = Time.time = 0f;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            Screen.width = 1920;
            Screen.height = 1080;
            Input.joystickNames = new string[0];
            Input.keysDown.Clear();
            Mouse.current = new Mouse();
            Gamepad.current = null;
            GUI.drawn.Clear();
            GUI.click = null;
            Application.quitAsked = false;
        }

        // Runs one frame of the given seconds: Start, Update, OnGUI, then coroutines in scaled
        // time; a scene load asked for during the frame is done at its end.
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            inFrame = true;
            foreach (var b in Running().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in Running().Where(b => b.started)) b.Call("Update");
            GUI.drawn.Clear();
            foreach (var b in Running()) b.Call("OnGUI");
            GUI.click = null;
            foreach (var b in Running())
                foreach (var c in b.coroutines.ToList())
                    if (b.coroutines.Contains(c) && Time.time >= c.resumeAt) c.Step(b);
            Input.keysDown.Clear();
            frameCount++;
            inFrame = false;
            string scene = SceneManager.pending;
            SceneManager.pending = null;
            if (scene != null) SceneManager.Load(scene);
        }

        // Clicks the middle of the control with this text that the last frame drew, if there is one.
        public static bool Click(string text)
        {
            foreach (var (t, rect) in GUI.drawn)
                if (t == text)
                {
                    GUI.click = rect.center;
                    return true;
                }
            return false;
        }

        // Each behaviour is checked as it comes, since an earlier one may have switched it off.
        private static IEnumerable<MonoBehaviour> Running() =>
            SceneManager.objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()
                .Where(b => b.gameObject.activeSelf && b.enabled && SceneManager.objects.Contains(b.gameObject));
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public GameObject[] GetRootGameObjects() => SceneManager.objects.ToArray(); // host
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string active = "", pending;

        public static event Action<Scene> sceneLoaded; // host: builds the scene's objects

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string sceneName)
        {
            if (Host.inFrame) pending = sceneName;
            else Load(sceneName);
        }

        internal static void Load(string sceneName)
        {
            foreach (var go in objects.ToList()) Object.Destroy(go);
            active = sceneName;
            sceneLoaded?.Invoke(GetActiveScene());
        }

        internal static void Reset()
        {
            objects.Clear();
            active = "";
            pending = null;
            sceneLoaded = null;
        }
    }
}
