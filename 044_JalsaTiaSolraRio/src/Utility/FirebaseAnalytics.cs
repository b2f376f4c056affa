/*
 * Game-specific analytics subclass that fixes the pavilion name, exposes it to other code and adds
 * swipe events.
 */
using UnityEngine;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Extra.Setting;
using System.Linq;

namespace JalsaTia.SolraRio.Utility
{
    /// <summary>
    /// Game-wide analytics helper; every event carries the pavilion name "ixdefen".
    /// </summary>
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        const string EVENT_NAME_SWIPE = "swipe";

        protected override string PavilionName { get { return "ixdefen"; } }

        /// <summary>
        /// The Title controller passes this value to advertisement registration.
        /// </summary>
        public string GetPavilionName() { return PavilionName; }

        public void LogEventSwipe<TSceneName>(TSceneName sceneName, params Parameter[] parameters)
        {
            // Parameters go in this order: pavilion, scene, then the caller's extras in the order
            // given.
            LogEvent(EVENT_NAME_SWIPE
                     , new Parameter[]
                     {
                         new ParameterPavilion(PavilionName),
                         new ParameterScene<TSceneName>(sceneName),
                     }.Concat(parameters).ToArray()
                    );
        }

        public void LogEventSwipe<TSceneName>(TSceneName sceneName, string trigger, params Parameter[] parameters)
        {
            // Trace: LogEventSwipe(scene, "left", p) builds [trigger "left", p], which the first
            // overload turns into [pavilion, scene, trigger, p].
            LogEventSwipe(sceneName, new Parameter[] { new ParameterTrigger(trigger) }.Concat(parameters).ToArray());
        }
    }
}
