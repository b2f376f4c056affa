/*
 * Logs a Firebase Analytics pause or resume event, tagged with the current pavilion and screen,
 * when Unity pauses or resumes the app. Callers set the pair with SetCurrentPavilionAndScreen and
 * reset it with ClearPavilionAndScreen.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityModule;

namespace Firebase.Utility
{
    public class LifecycleHandler : SingletonMonoBehaviour<LifecycleHandler>
    {
        private const string EVENT_NAME_PAUSE = "pause";
        private const string EVENT_NAME_RESUME = "resume";
        private const string PARAMETER_NAME_PAVILION = "pavilion";
        private const string PARAMETER_NAME_SCREEN = "screen";

        private string Pavilion { get; set; }
        private string Screen { get; set; }

        public void SetCurrentPavilionAndScreen(string pavilion, string screen)
        {
            Pavilion = pavilion;
            Screen = screen;
        }

        public void ClearPavilionAndScreen()
        {
            // Empty values stop OnApplicationPause from logging, just as if the pair had never
            // been set.
            Pavilion = string.Empty;
            Screen = string.Empty;
        }

        /// <summary>
        /// Unity passes true on pause and false on resume. Nothing is logged unless both values are
        /// non-empty.
        /// </summary>
        private void OnApplicationPause(bool pauseStatus)
        {
            if (string.IsNullOrEmpty(Pavilion) == false
                && string.IsNullOrEmpty(Screen) == false)
            {
                FirebaseAnalytics.LogEvent(
                    pauseStatus ? EVENT_NAME_PAUSE : EVENT_NAME_RESUME,
                    new Parameter(PARAMETER_NAME_PAVILION, Pavilion),
                    new Parameter(PARAMETER_NAME_SCREEN, Screen));
            }
        }
    }
}
