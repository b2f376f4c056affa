using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Brinenex.Domain.Model
{
    /// <summary>
    /// 選択したパック
    /// </summary>
    public interface ISelectedPackModel : IModel
    {
        /// <summary>
        /// パックモデル
        /// </summary>
        ReactiveProperty<IPackModel> PackModel { get; set; }
    }
}
