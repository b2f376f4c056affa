/*
 * Holds one nested enum per scene, each naming the timelines that scene's presenter can look up,
 * as in GetPlayableDirector(TimelineName.ZiplocResult.NewRecord).
 */
namespace JalsaTia.Galrodex.Domain.Enumerates
{
    public static class TimelineName
	{
        public enum Title
        {
            Show
        }

        public enum TitleParent
        {
            Show,
            Hide,
        }

        public enum Menu
        {
            Show,
            PressWrap,
            PressZiploc,
        }

        public enum Wrap
        {
            Start,
            WrapCut,
            ToggleRoundHide,
            ToggleRoundShow,
            Good,
            Finish,
        }

        public enum WrapTutorial
        {
            Show,
            Hide,
        }

        public enum WrapResult
        {
            Start,
            Show,
            ShowWith5Stars,
            Tip_Star1,
            Tip_Star5,
        }

        public enum Ziploc
        {
            Show,
            Finish,
            Rush,
        }

        /// <summary>
        /// The stop of Show's behaviour is what reactivates events for a first-time tutorial
        /// viewer.
        /// </summary>
        public enum ZiplocTutorial
        {
            Show,
            Hide,
        }

        /// <summary>
        /// Show gets a star-specific reference bound before it plays for ratings below five,
        /// ShowWith5Stars plays alone for five, and NewRecord plays on each high-score signal.
        /// </summary>
        public enum ZiplocResult
        {
            Show,
            ShowWith5Stars,
            NewRecord,
            EndFourstar,
            EndFivestar,
		}
    }
}
