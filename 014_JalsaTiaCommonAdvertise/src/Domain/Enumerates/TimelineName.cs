/*
 * Groups, per advertise scene, the timeline names that presenters pass to GetPlayableDirector.
 * Each nested enum lists one scene's timelines.
 */
namespace JalsaTia.Common.Advertise.Domain.Enumerates
{
    public static class TimelineName
    {
        /// <summary>
        /// FinishAdvertiseシーンで存在するTimeline名
        /// </summary>
        public enum FinishAdvertise
        {
            Show
        }

        /// <summary>
        /// TitleAdvertiseシーンで存在するTimeline名
        /// </summary>
        public enum TitleAdvertise
        {
            Show,
            Hide
        }
    }
}
