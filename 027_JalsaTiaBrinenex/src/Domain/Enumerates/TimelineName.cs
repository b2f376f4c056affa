/*
 * Groups the names of the timeline clips each scene can play, with one nested enum per scene named
 * after the matching SceneName member.
 */
namespace JalsaTia.Brinenex.Domain.Enumerates
{
    /// <summary>
    /// Being static, the class cannot be instantiated; it only gives the nested enums a shared
    /// prefix such as TimelineName.GameScore.
    /// </summary>
    public static class TimelineName
    {
        public enum Title
        {
            Show,
        }

        public enum Record_Permission
        {
            Show,
            HideB,
            HideC,
        }

        public enum Tutorial
        {
            Show,
            Tutorial,
            Hide,
        }

        public enum Record_Deleted
        {
            Show,
            Hide,
        }

        public enum Record_Description
        {
            Show,
            Hide,
        }

        public enum Record_Recording
        {
            Show,
            Hide,
        }

        public enum Record_Playing
        {
            Show,
            Hide,
        }

        public enum GameTheme
        {
            Show,
        }

        public enum GameTheme_Tutorial
        {
            Show,
            Tutorial2,
            Hide,
        }

        public enum RewardSeal_Trophy
        {
            Show,
        }

        public enum SelectPackage
        {
            Slot,
            Wait,
        }

        public enum GameClassroom
        {
            Start,
            Finish,
            Correct,
            Incorrect,
            RaiseHand,
            RestHand,
        }

        /// <summary>
        /// One clip for each shown score step: 0, 40, 60, 80 and 100.
        /// </summary>
        public enum GameScore
        {
            ShowScore0,
            ShowScore40,
            ShowScore60,
            ShowScore80,
            ShowScore100,
        }

        /// <summary>
        /// Clips move between neighbouring stages one to four, three going forward and three going
        /// back.
        /// </summary>
        public enum BookSeal
        {
            OneToTwo,
            TwoToThree,
            ThreeToFour,
            FourToThree,
            ThreeToTwo,
            TwoToOne,
        }
    }
}
