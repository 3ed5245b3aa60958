// Stand-in for UnityEngine's Input, KeyCode, Cursor and Time (Unity can't be had here): there is no
// device, so the host sets this frame's axes, keys and buttons; they are cleared when the frame ends.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Space, Escape, Return, Tab, LeftShift, RightShift,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Mouse0, Mouse1,
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        static readonly HashSet<int> pressed = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// Returns the value the host set, with none of Unity's smoothing of keyboard axes.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);

        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void SetKey(KeyCode key) => held.Add(key);
        public static void SetKeyUp(KeyCode key) => released.Add(key);
        public static void SetMouseButtonDown(int button) => pressed.Add(button);

        internal static void EndFrame()
        {
            axes.Clear();
            held.Clear();
            released.Clear();
            pressed.Clear();
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds for every frame, unlike Unity's measured frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static int frameCount { get; internal set; }
    }
}
