// Stand-in for the Unity engine's Input and its OnGUI drawing (GUI, GUILayout): keys and touches come
// from the host, and the buttons drawn in a frame are recorded so that the host can show and press them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, A, D, M, N, S, T, W, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Escape, F1, Home }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<KeyCode> s_lstQueuedKeys = new List<KeyCode>();
        static readonly List<Touch> s_lstQueuedTouches = new List<Touch>();
        static readonly List<KeyCode> s_lstKeysDown = new List<KeyCode>();
        static Touch[] s_touches = new Touch[0];

        /// <summary>A key pressed during the next frame (the host's input).</summary>
        public static void QueueKey(KeyCode key) { s_lstQueuedKeys.Add(key); }

        /// <summary>A touch seen during the next frame (the host's input).</summary>
        public static void QueueTouch(TouchPhase phase, float deltaX)
        {
            s_lstQueuedTouches.Add(new Touch { phase = phase, deltaPosition = new Vector2(deltaX, 0) });
        }

        internal static void BeginFrame()
        {
            s_lstKeysDown.Clear();
            s_lstKeysDown.AddRange(s_lstQueuedKeys);
            s_lstQueuedKeys.Clear();
            s_touches = s_lstQueuedTouches.Count > 0 ? new[] { s_lstQueuedTouches[0] } : new Touch[0];
            if (s_lstQueuedTouches.Count > 0) s_lstQueuedTouches.RemoveAt(0);
        }

        internal static void EndFrame()
        {
            s_lstKeysDown.Clear();
            s_touches = new Touch[0];
        }

        public static bool GetKeyDown(KeyCode key) { return s_lstKeysDown.Contains(key); }
        public static bool GetKey(KeyCode key) { return s_lstKeysDown.Contains(key); }
        public static int touchCount { get { return s_touches.Length; } }
        public static Touch GetTouch(int index) { return s_touches[index]; }
    }

    public sealed class GUILayoutOption { }

    public static class GUILayout
    {
        static List<string> s_lstDrawing = new List<string>();
        static string s_strPress;

        /// <summary>The buttons (and boxes) drawn in the last frame.</summary>
        public static List<string> Drawn = new List<string>();

        /// <summary>Presses the button with this text when it is next drawn (the host's input).</summary>
        public static void Press(string text) { s_strPress = text; }

        internal static void BeginFrame() { s_lstDrawing = new List<string>(); }
        internal static void EndFrame() { Drawn = s_lstDrawing; }

        internal static bool Draw(string text)
        {
            s_lstDrawing.Add(text);
            if (s_strPress != null && s_strPress == text)
            {
                s_strPress = null;
                return true;
            }
            return false;
        }

        public static bool Button(string text, params GUILayoutOption[] options) { return Draw(text); }
        public static void Box(string text, params GUILayoutOption[] options) { s_lstDrawing.Add("[" + text + "]"); }
        public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) { return GUILayout.Draw(text); }
    }
}
