/*
 * Sends analytics events tagged with the fixed pavilion name "obdara" through the generic base
 * class, which takes this class as its own type argument. LogEventTimeline builds a "timeline"
 * event whose first three parameters are always pavilion, scene and trigger, in that order.
 */
using System.Linq;
using JalsaTia.Common.FirebaseAnalytics.Utility;

namespace JalsaTia.Obdara.Application
{
    public class FirebaseAnalytics : FirebaseAnalytics<FirebaseAnalytics>
    {
        #region Constructor

        public FirebaseAnalytics()
        { }

        #endregion

        #region Protected Methods
        protected override string PavilionName => "obdara";

        #endregion

        #region Public Methods
        /// <summary>
        /// パビリオン名を取得する
        /// </summary>
        public string GetPavilionName()
        {
            return PavilionName;
        }

        /// <summary>
        /// FirebaseAnalyticsに送信する
        /// </summary>
        /// <param name="sceneName">どのシーンで</param>
        /// <param name="timelineName">どのタイムラインから呼んだか</param>
        /// <param name="parameters">そのほかの詳細(任意指定)</param>
        public void LogEventTimeline<TSceneName>(TSceneName sceneName, string timelineName, params Parameter[] parameters)
        {
            // Concat keeps the three fixed parameters ahead of the caller's extras in their given
            // order, so with no extras the event carries exactly three parameters.
            base.LogEvent("timeline",
                new Parameter[]{
                    new ParameterPavilion(PavilionName),
                    new ParameterScene<TSceneName>(sceneName),
                    new ParameterTrigger(timelineName)
                }.Concat(parameters).ToArray());
        }

        #endregion
    }
}
