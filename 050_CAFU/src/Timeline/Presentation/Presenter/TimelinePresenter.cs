using CAFU.Core.Presentation.Presenter;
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
    }
}

namespace CAFU.Timeline.Extension { }
