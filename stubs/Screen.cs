/*
 * Stand-in for Unity's API, not Unity itself: immediate-mode GUI, the legacy Input class, screen,
 * cursor and UI text. The host sets the input and clicks, and reads what OnGUI drew.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle { }

    public class GUILayoutOption
    {
        internal float height;
    }

    public static class GUI
    {
        public static readonly List<(string text, Rect rect)> drawn = new List<(string text, Rect rect)>(); // host: last frame's controls
        public static Vector2? click; // host: the point clicked in the coming frame

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add((text, position));
            return click is Vector2 p && position.Contains(p);
        }
    }

    // Controls are stacked down the area, 20 pixels high unless Height says otherwise.
    public static class GUILayout
    {
        private static Rect area;
        private static float y;

        public static void BeginArea(Rect screenRect)
        {
            area = screenRect;
            y = screenRect.y;
        }

        public static void EndArea() { }
        public static void BeginVertical() { }
        public static void EndVertical() { }
        public static void Space(float pixels) => y += pixels;
        public static GUILayoutOption Height(float height) => new GUILayoutOption { height = height };

        public static void Label(string text, GUIStyle style = null) => GUI.drawn.Add((text, Next(20)));

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) =>
            GUI.Button(Next(options.Length > 0 ? options[0].height : 20), text, style);

        private static Rect Next(float height)
        {
            y += height;
            return new Rect(area.x, y - height, area.width, height);
        }
    }

    public static class Input
    {
        public static string[] joystickNames = new string[0]; // host
        public static readonly HashSet<string> keysDown = new HashSet<string>(); // host: down this frame

        public static string[] GetJoystickNames() => joystickNames;
        public static bool GetKeyDown(string name) => keysDown.Contains(name);
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080; // host
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
