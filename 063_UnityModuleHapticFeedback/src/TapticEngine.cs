using UnityEngine;

namespace UnityModule.HapticFeedback
{
    public enum TapticNotificationType { Error }

    /// <summary>The iPhone's Taptic Engine; no device here, so a notification is logged.</summary>
    public static class TapticEngine
    {
        public static void Notification(TapticNotificationType type) => Debug.Log("TapticEngine.Notification " + type);
    }
}
