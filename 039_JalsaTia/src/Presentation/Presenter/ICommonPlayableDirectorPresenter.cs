#region Namespace
using CAFU.Core.Presentation.Presenter;
using UnityEngine.Playables;
#endregion


namespace Presentation.Presenter
{
    /// <summary>
    /// 共通でよく使われるPlayableDirectorを扱うプレゼンター
    /// </summary>
    public interface ICommonPlayableDirectorPresenter : IPresenter
    {
        /// <summary>
        /// 表示画面のPlayableDirector取得
        /// </summary>
        PlayableDirector GetShowPlayableDirector();

        /// <summary>
        /// セーブなし表示画面のPlayableDirector取得
        /// </summary>
        PlayableDirector GetShowNoSavingPlayableDirector();

        /// <summary>
        /// アイテム取得演出画面のPlayableDirector取得
        /// </summary>
        PlayableDirector GetItemGetPlayableDirector();
    }
}
