using UnityModule.Playables;

namespace CAFU.Timeline.Presentation.Presenter
{
    public static class TimelinePresenterReferenceExtension
    {
        /// <summary>Sets obj as the exposed reference read by the named director's clip assetName.</summary>
        public static void SetReferenceValueByPlayableAssetName<TEnum, TEntity>(this ITimelinePresenter<TEnum, TEntity> presenter, TEnum name, string assetName, UnityEngine.Object obj)
        {
            presenter.GetPlayableDirector(name).SetReferenceValueByPlayableAssetName(assetName, obj);
        }
    }
}
