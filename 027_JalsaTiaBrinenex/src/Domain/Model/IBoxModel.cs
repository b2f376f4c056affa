/*
 * Declares a model whose starting number can be observed as it changes.
 */
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model
{
    public interface IBoxModel : IModel
    {
        /// <summary>
        /// 開始数
        /// </summary>
        ReactiveProperty<int> StartNumber { get; set; }
    }
}
