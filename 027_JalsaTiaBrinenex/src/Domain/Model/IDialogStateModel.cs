/*
 * Declares a model exposing a dialog's visibility as an observable property that has no setter.
 */
using CAFU.Core.Domain.Model;
using UniRx;
namespace JalsaTia.Brinenex.Domain.Model
{
    public interface IDialogStateModel : IModel
    {
        /// <summary>
        /// 可視状態
        /// </summary>
        /// <returns></returns>
        ReactiveProperty<bool> Visibility { get; }
    }
}
