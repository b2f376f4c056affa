/*
 * Nested enums name the timeline entries for each scene, its result screen and its tutorial. The
 * result enums count upward from ResultStar1 at 0 to ResultStar3 at 2. StarType runs the other
 * way, with Star3 at 0, so a direct cast between them swaps the ratings. For example,
 * StarType.Star3 cast to PourLorvoraResult gives ResultStar1, so any conversion must go by name.
 */
using UnityEngine;

namespace JalsaTia.SolnoNex.Domain.Enumerates
{
    static public class TimelineName
    {
        public enum ChoiceLorvora
        {
            ShowLorvoras = 0,
            HideLorvoras = 1,
            ChoiceLorvora = 2,
            Show = 3,
            Hide = 4,
            Toggle = 5,
            Finish = 6,
            BoyaGood = 7
        }

        public enum DropFruit
        {
            HideStar2 = 0,
            HideStar1 = 1
        }

        public enum DropFruitResult
        {
            ResultStar1 = 0,
            ResultStar2 = 1,
            ResultStar3 = 2
        }

        public enum DropFruitTutorial
        {
            Show = 0,
            Hide = 1
        }

        public enum Munch
        {
            ShowStarsPre = 0,
            ShowStarsPost = 1
        }

        public enum Order
        {
            Show = 0
        }

        public enum PourLorvora
        {
            OpenLorvoraPre = 0,
            OpenLorvoraPost = 1,
            GrabLorvoraPre = 2,
            GrabLorvoraPost = 3,
            GrabLorvoraPost_MoveLorvora = 4,
            ShowContent = 5,
            ShowContent_ShowUI = 6,
            ToggleContent = 7,
            Finish = 8,
            ToggleTrigger = 9,
            /// <summary>
            /// The five pour steps follow FillAmount from Fill01 to Large, and each equals its
            /// FillAmount value plus nine. For example, Small is 3 and PourLorvoraSmall is 12.
            /// </summary>
            PourLorvora01 = 10,
            PourLorvora02 = 11,
            PourLorvoraSmall = 12,
            PourLorvoraMedium = 13,
            PourLorvoraLarge = 14,
            ToggleContent_ToggleTrigger = 15,
            HideStar2 = 16,
            HideStar1 = 17,
            Show_GrabLT = 18,
            Show_GrabRB = 19,
            Practice = 20,
            Practice_ShowContent = 21,
            Practice_ShowUI = 22,
            GrabLorvoraPostForPractice = 23
        }

        public enum PourLorvoraResult
        {
            ResultStar1 = 0,
            ResultStar2 = 1,
            ResultStar3 = 2
        }

        public enum PourLorvoraTutorial
        {
            Show = 0,
            Hide = 1
        }

        /// <summary>
        /// Same order as PourLorvora, with an added reset step.
        /// </summary>
        public enum PourMilk
        {
            ShowContent = 0,
            ShowContent_ShowUI = 1,
            ToggleContent = 2,
            ToggleTrigger = 3,
            Finish = 4,
            /// <summary>
            /// Here each pour step equals its FillAmount value plus four. For example, Small is 3
            /// and PourMilk_Small is 7.
            /// </summary>
            PourMilk_01 = 5,
            PourMilk_02 = 6,
            PourMilk_Small = 7,
            PourMilk_Medium = 8,
            PourMilk_Large = 9,
            /// <summary>
            /// Reset has no PourLorvora counterpart, so the indices after it differ:
            /// ToggleContent_ToggleTrigger is 11 here but 15 in PourLorvora.
            /// </summary>
            PourMilk_Reset = 10,
            ToggleContent_ToggleTrigger = 11,
            HideStar2 = 12,
            HideStar1 = 13
        }


        public enum PourMilkResult
        {
            ResultStar1 = 0,
            ResultStar2 = 1,
            ResultStar3 = 2
        }

        public enum PourMilkTutorial
        {
            Show = 0,
            Hide = 1
        }
    }
}
