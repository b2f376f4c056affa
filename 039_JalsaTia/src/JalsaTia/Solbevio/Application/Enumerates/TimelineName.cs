/*
 * Groups timeline names inside a static class, with one nested enum per screen. A name is
 * therefore written as, for example, TimelineName.Map.Open. Each nested enum numbers its members
 * from 0 independently, so equal integers from different screens name different timelines.
 */
namespace JalsaTia.Solbevio.Application.Enumerates
{
    /// <summary>
    /// タイムライン名管理
    /// </summary>
    public static class TimelineName
    {
        /// <summary>
        /// Implicit values: Show is 0, the three Drop members are 1 to 3, and Select is 4.
        /// </summary>
        public enum CharacterSelect
        {
            Show,
            Drop1,
            Drop2,
            Drop3,
            Select
        }
        /// <summary>
        /// Faker and Shop both begin with Show 0 and ShowNoSaving 1, but Faker's Get is 4 while
        /// Shop's Get is 2. The two cannot be swapped by integer value.
        /// </summary>
        public enum Faker
        {
            Show,
            ShowNoSaving,
            Cancel,
            Try,
            Get
        }
        public enum Finish
        {
            Show
        }
        public enum Grading
        {
            Show,
            ShowItem,
            ShowScore,
            ShowRank,
        }
        /// <summary>
        /// Eight members numbered 0 to 7, ending with Goal; reordering them changes every later
        /// value.
        /// </summary>
        public enum Map
        {
            Subject,
            Start,
            Open,
            Close,
            Stop,
            Skip,
            Back,
            Goal
        }
        public enum MapBadBack
        {
            BadBack
        }
        public enum MapBadItem
        {
            BadItem,
        }
        public enum MapBadMoney
        {
            BadMoney,
            BadMoneySafe
        }
        public enum MapBadRest
        {
            BadRest
        }
        public enum MapDice
        {
            DiceShake
        }
        public enum MapGoodItem
        {
            GoodItem
        }
        public enum MapGoodMoney
        {
            GoodMoney
        }
        /// <summary>
        /// Turn1to2, Turn2to3 and Turn3to1 take values 0, 1 and 2 in that order.
        /// </summary>
        public enum MapTurn
        {
            Turn1to2,
            Turn2to3,
            Turn3to1
        }
        /// <summary>
        /// Show is 0 and Hide is 1, the same layout as TitleParents.
        /// </summary>
        public enum MapTutorial
        {
            Show,
            Hide
        }
        public enum PlayerSelect
        {
            Show,
            Select
        }
        public enum Shop
        {
            Show,
            ShowNoSaving,
            Get
        }
        public enum Title
        {
            Show,
        }
        public enum TitleParents
        {
            Show,
            Hide
        }
    }
}
