using UnityModule.Playables;
using UnityEngine;

namespace CAFU.Timeline.Presentation.Presenter
{
    public static class TimelinePresenterBindingExtension
    {
        /// <summary>Binds value as the output of the named tracks of the timeline for name.</summary>
        public static void SetGenericBindingByTrackName<TEnum, TEntity, T>(this ITimelinePresenter<TEnum, TEntity> presenter, TEnum name, string trackName, T value) where T : Object
        {
            presenter.GetPlayableDirector(name).SetGenericBindingByTrackName(trackName, value);
        }

        /// <summary>Binds value to the named tracks of the timeline for name.</summary>
        public static void SetReferenceValueByTrackName<TEnum, TEntity, T>(this ITimelinePresenter<TEnum, TEntity> presenter, TEnum name, string trackName, T value) where T : Object
        {
            presenter.GetPlayableDirector(name).SetReferenceValueByTrackName(trackName, value);
        }
    }
}
