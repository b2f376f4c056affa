/*
 * Declares whether a pack is selected, as an observable value that screens read for their
 * visibility on transition.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model
{
    public interface IPackSelectionStateModel : IModel
    {
        /// <summary>
        /// パックが選ばれているか
        /// 画面遷移時の表示状態に使用
        /// </summary>
        /// <returns></returns>
        ReactiveProperty<bool> SelectionState { get; }
    }
}
