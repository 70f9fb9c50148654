// Stand-in for the Unity engine, not the engine itself: keys, time, the log and the animator's
// parameters.
using System.Collections.Generic;

namespace UnityEngine
{
    // The keys that the level binds.
    public enum KeyCode
    {
        None,
        LeftArrow,
        RightArrow,
        Space,
        X,
        Z,
        E
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();

        internal static void NextFrame(IEnumerable<KeyCode> keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // Held in this frame and not in the one before.
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        // Each frame lasts 1/60 s of game time.
        public static float deltaTime => timeScale / 60f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object value) ? (int)value : 0;
    }
}
