/*
 * Lets a presenter read, change, watch, load and save its score. Each extension forwards to the
 * presenter's point use case.
 */
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Point.Domain.UseCase;

namespace CAFU.Point.Presentation.Presenter
{
    public interface IPointPresenter : IPresenter
    {
        IPointUseCase PointUseCase { get; }
    }

    public static class PointPresenterExtension
    {
        public static IObservable<int> GetPointAsObservable(this IPointPresenter presenter) => presenter.PointUseCase.PointAsObservable;

        public static int GetPoint(this IPointPresenter presenter) => presenter.PointUseCase.Point;

        public static void SetPoint(this IPointPresenter presenter, int point) => presenter.PointUseCase.Point = point;

        /// <summary>
        /// This reads Point and writes back the sum, so observers of the score see the new total.
        /// </summary>
        public static void AddPoint(this IPointPresenter presenter, int point) => presenter.PointUseCase.Point += point;

        public static void ResetPoint(this IPointPresenter presenter) => presenter.PointUseCase.Reset();

        /// <summary>
        /// With PointUseCase, this replaces the in-memory score with the stored one.
        /// </summary>
        public static void LoadPoint(this IPointPresenter presenter) => presenter.PointUseCase.Load();

        public static void SavePoint(this IPointPresenter presenter) => presenter.PointUseCase.Save();
    }
}
