/*
 * Holds one nested enum of timeline names per scene, so that generic code such as
 * ITimelineSequencePresenter<TEnum> can be typed by a scene's own enum. Member values are implicit
 * and start at 0 in declaration order, so inserting a member renumbers every member after it.
 */
namespace JalsaTia.Torvivan.Domain.Enumerates
{
    public static class TimelineName
    {
        public enum JumpCircle
        {
            ShowGameSign,
        }
    
        /// <summary>
        /// One enum covers both kinds of timeline: IResultEntity takes its result name and its star
        /// name from this type.
        /// </summary>
        public enum JumpCircleResult
        {
            Result1,
            Result2,
            Result3,
            ResultNewRecord,
            Star1,
            Star2,
            Star3,
        }

        public enum JumpCircleTutorial
        {
            UpReady,
            Up,
            DownReady,
            Down,
            SkipReady,
            Skip,
            Hide,
        }

        public enum KickShoe
        {
            Start,
            AngleSet,
            PowerSet,
            Clear1,
            Clear2,
        }

        public enum KickShoeMenu
        {
            ShowMenu,
            SelectSquirrel,
            SelectRabbit,
            SelectBear,
        }

        /// <summary>
        /// Each character has a lose timeline and a win timeline, and each of those also has a New
        /// variant.
        /// </summary>
        public enum KickShoeResult
        {
            SquirrelLose,
            SquirrelWin,
            SquirrelLoseNew,
            SquirrelWinNew,
            RabbitLose,
            RabbitWin,
            RabbitLoseNew,
            RabbitWinNew,
            BearLose,
            BearWin,
            BearLoseNew,
            BearWinNew,
        }

        public enum KickShoeTutorial
        {
            Show,
            Close,
        }

        public enum SilhouetteCrab
        {
            ShowSilhouette,
            ShowStep1,
            ShowStep2,
        }

        public enum SilhouetteDog
        {
            ShowSilhouette,
            ShowStep1,
            ShowStep2,
            ShowStep3,
        }

        public enum SilhouetteDuck
        {
            ShowSilhouette,
            ShowStep1,
            ShowStep2,
        }

        public enum SilhouetteMenu
        {
            ShowMenu,
            SelectCrab,
            SelectDog,
            SelectDuck,
            SelectRabbit,
        }

        public enum SilhouetteRabbit
        {
            ShowSilhouette,
            ShowStep1,
            ShowStep2,
            ShowStep3,
        }

        public enum Sunscreen
        {
            ShowBiore,
            PutCreamOn,
            SpreadOut,
        }

        public enum Title
        {
            ShowTitleLogo,
        }

        public enum TitleParent
        {
            Show,
            Hide,
        }
    
        public enum WashClothes
        {
            DropAttack_Pre,
            DropAttack_Post,
            WashOverAll_Pre,
            WashSleeve_Pre,
            WashSocks_Pre,
            PressSwitch_Pre,
            PressSwitch_Post,
        }

        /// <summary>
        /// DragHair turns dragging back on when Wash1Pre, Wash2Pre or Wash3Pre finishes, and turns
        /// it off when any other member finishes.
        /// </summary>
        public enum WashHair
        {
            ShampooPre,
            Wash1Pre,
            Wash2Pre,
            Wash3Pre,
            ShowerPre,
            ShowerPost,
        }

        /// <summary>
        /// DragHands turns dragging back on when Soap, Wash1 or Wash2 finishes. The wash-hands
        /// controller reads the current member when a director stops.
        /// </summary>
        public enum WashHands
        {
            SoapPre,
            Soap,
            Wash1,
            Wash2,
            Wash3,
            Flow,
        }
    }
}
