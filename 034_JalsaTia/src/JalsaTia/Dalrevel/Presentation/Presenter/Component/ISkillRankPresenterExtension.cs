/*
 * Derives skill-rank progress from an ISkillRankPresenter's use cases. The current total point is
 * passed to RankUseCase to find the current and next rank models. Their RequiredPoint values
 * become the start and end of the range that GetCurrentAmount turns into a 0-to-1 fraction.
 */
using System;
using Domain.Model;

namespace JalsaTia.Dalrevel.Presentation.Presenter.Component
{
    public static class ISkillRankPresenterExtension
    {
        /// <summary>
        /// Picks the rank by the current total point. Every call reads the point again from
        /// TotalPointUseCase.
        /// </summary>
        public static IRankModel GetCurrentRankModel(this ISkillRankPresenter presenter)
        {
            return presenter.RankUseCase.GetCurrentRankModel(presenter.TotalPointUseCase.Point);
        }

        public static IRankModel GetNextRankModel(this ISkillRankPresenter presenter)
        {
            return presenter.RankUseCase.GetNextRankModel(presenter.TotalPointUseCase.Point);
        }

        /// <summary>
        /// The lower bound of the progress range is the point needed to reach the current rank.
        /// </summary>
        public static int GetStartPoint(this ISkillRankPresenter presenter)
        {
            return presenter.GetCurrentRankModel().RequiredPoint;
        }

        public static int GetCurrentPoint(this ISkillRankPresenter presenter)
        {
            return presenter.TotalPointUseCase.Point;
        }

        /// <summary>
        /// The upper bound of the progress range is the point needed to reach the next rank.
        /// </summary>
        public static int GetEndPoint(this ISkillRankPresenter presenter)
        {
            return presenter.GetNextRankModel().RequiredPoint;
        }

        /// <summary>
        /// Example: start 100, end 200, current 150 gives (150-100)/(200-100) = 0.5. If start
        /// equals end, the float division yields NaN or Infinity instead of throwing.
        /// </summary>
        public static float GetCurrentAmount(this ISkillRankPresenter presenter)
        {
            //可視化のみのため、rankが連続していないことを検討しない
            return ((float)presenter.GetCurrentPoint() - presenter.GetStartPoint()) / ((float)presenter.GetEndPoint() - presenter.GetStartPoint());
        }

        public static IDigitModel GetDigitModel(this ISkillRankPresenter presenter, int digit)
        {
            return presenter.DigitUseCase.GetDigitModel(digit);
        }

        /// <summary>
        /// Exposes the point stream as it is, so subscribers see every change of the total point.
        /// </summary>
        public static IObservable<int> GetTotalPointAsObservable(this ISkillRankPresenter presenter)
        {
            return presenter.TotalPointUseCase.PointAsObservable;
        }
    }
}
