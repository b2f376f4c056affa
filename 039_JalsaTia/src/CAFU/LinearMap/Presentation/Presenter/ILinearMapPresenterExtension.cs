using System;

namespace CAFU.LinearMap.Presentation.Presenter
{
    public static class ILinearMapPresenterExtension
    {
        /// <summary>
        /// The user's position on the map, now and on every move.
        /// </summary>
        public static IObservable<int> GetLinearMapPositionAsObservable(this ILinearMapPresenter presenter, int userId)
        {
            return presenter.LinearMapUseCase.GetStepCountAsObservable(userId);
        }
    }
}
