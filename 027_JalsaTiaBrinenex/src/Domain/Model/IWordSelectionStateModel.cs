/*
 * Declares whether a word is selected, as an observable value that screens read for their
 * visibility on transition.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model
{
    public interface IWordSelectionStateModel : IModel
    {
        /// <summary>
        /// 単語が選ばれているか
        /// 画面遷移時の表示状態に使用
        /// </summary>
        /// <returns></returns>
        ReactiveProperty<bool> SelectionState { get; }
    }
}
