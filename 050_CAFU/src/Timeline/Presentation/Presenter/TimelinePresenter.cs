/*
 * Lets presenters and views reach the timeline use case: each extension method passes either a
 * director lookup by name or a binding by asset name to the presenter's ITimelineUseCase.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Domain.UseCase;
using UnityEngine.Playables;

namespace CAFU.Timeline.Presentation.Presenter
{
    public interface ITimelinePresenter<TEnum, TEntity> : IPresenter
    {
        ITimelineUseCase<TEnum, TEntity> TimelineUseCase { get; }
    }

    public static class TimelinePresenterExtension
    {
        public static PlayableDirector GetPlayableDirector<TEnum, TEntity>(this ITimelinePresenter<TEnum, TEntity> presenter, TEnum name)
        {
            return presenter.TimelineUseCase.GetPlayableDirector(name);
        }

        /// <summary>The director of that name, from the timeline presenter of the view's scene.</summary>
        public static PlayableDirector GetPlayableDirector<TEnum, TEntity>(this IView view, TEnum name)
        {
            // TEntity appears in no parameter, so it cannot be inferred, and callers must give
            // both type arguments explicitly.
            return view.GetPresenter<ITimelinePresenter<TEnum, TEntity>>().GetPlayableDirector(name);
        }

        public static void SetGenericBindingByPlayableAssetName<TEnum, TEntity>(this ITimelinePresenter<TEnum, TEntity> presenter, TEnum name, string assetName, UnityEngine.Object obj)
        {
            presenter.TimelineUseCase.SetGenericBindingByPlayableAssetName(name, assetName, obj);
        }
    }
}

namespace CAFU.Timeline.Extension { }
