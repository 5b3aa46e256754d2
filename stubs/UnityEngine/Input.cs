// A stand-in for Unity's engine API, written for this project: the keys that the host holds for
// a frame, and the frame's time.
namespace UnityEngine
{
    public enum KeyCode
    {
        Return, LeftArrow, RightArrow, UpArrow, DownArrow, A, D, S, W
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime => fixedDeltaTime;
        public static float time { get; internal set; }
    }
}
