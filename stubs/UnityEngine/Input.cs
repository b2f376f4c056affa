// Stand-in for Unity's UnityEngine.Input and KeyCode: no device; a key set down with the stand-in's
// own SetKeyDown reads as pressed during the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, RightArrow = 275, LeftArrow = 276, F3 = 284 }

    public static class Input
    {
        private static readonly Dictionary<KeyCode, int> downAt = new Dictionary<KeyCode, int>();

        /// <summary>Stand-in only: the key goes down in the next frame stepped.</summary>
        public static void SetKeyDown(KeyCode key) => downAt[key] = Time.frameCount + 1;

        public static bool GetKeyDown(KeyCode key) => downAt.TryGetValue(key, out var frame) && frame == Time.frameCount;
    }
}
