/*
 * Analytics helper for Top: a FirebaseAnalytics subclass whose pavilion name is "top", with
 * wrappers that log suspend and resume events.
 */
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Top.Utility
{
    /// <summary>
    /// Top FirebaseAnalyticsUtility
    /// <description> Controlタイプで定義されたイベントのみ定数化されています </description>
    /// </summary>
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        protected override string PavilionName => "top";

        /// <summary>
        /// Public accessor for the protected PavilionName, so code outside the class hierarchy can
        /// read it.
        /// </summary>
        public string GetPavilionName()
        {
            return this.PavilionName;
        }

        /// <summary>
        /// Forwards to the base LogEvent under the fixed name "suspend", passing the caller's
        /// parameters through.
        /// </summary>
        public void LogEventSuspend(params Parameter[] parameters)
        {
            this.LogEvent("suspend", parameters);
        }

        /// <summary>
        /// Same as LogEventSuspend but under the name "resume".
        /// </summary>
        public void LogEventResume(params Parameter[] parameters)
        {
            this.LogEvent("resume", parameters);
        }
    }
}
