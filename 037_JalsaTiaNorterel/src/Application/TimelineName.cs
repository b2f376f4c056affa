/*
 * Groups one small enum per scene, each naming the timelines that scene can play. A call picks a
 * scene and a step, as the title Controller does with PlayTimeline(TimelineName.Title.Show,
 * callback). Most scenes have Show and Hide. The result enums number three shows, and the explain
 * and eat enums split by product, tounyu or miso.
 */
namespace JalsaTia.Norterel.Application
{
    public static class TimelineName
    {
        public enum Title
        {
            Show
        }

        public enum SoybeanScreening
        {
            Show,
            Hide
        }

        public enum SoybeanScreeningTutorial
        {
            Show,
            Hide,
        }

        public enum Centrifugation
        {
            Show,
            Hide
        }

        public enum CentrifugationTutorial
        {
            Show,
            Hide
        }

        public enum MaltCatch
        {
            Show,
            Hide
        }

        public enum MaltCatchTutorial
        {
            Show,
            Hide
        }

        public enum ExplainMaltCatch
        {
            Show,

        }

        public enum ExplainCentrifugation
        {
            Show,

        }

        public enum ExplainSoybeanScreening
        {
            Show_Tounyu,

            Show_Miso,
        }

        public enum ResultCentrifugation
        {
            Show1,
            Show2,
            Show3
        }

        public enum ResultMaltCatch
        {
            Show1,
            Show2,
            Show3
        }

        /// <summary>
        /// Miso comes first here but second in ExplainSoybeanScreening, so the same product has
        /// different numbers in the two enums.
        /// </summary>
        public enum Eat
        {
            Show_Miso,

            Show_Tounyu,
        }

        public enum TitleParent
        {
            Show,
            Hide
        }

    }
}
