#region Namespace
using System;
using CAFU.Core.Presentation.Presenter;
using UniRx;
#endregion

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// CPUのケンの購入にするアイテム
    /// </summary>
    public interface ICPUShopPresenter : IPresenter
    {
        /// <summary>
        /// CPUが購入可能なアイテムがあるかどうかを表すストリーム
        /// </summary>
        IObservable<bool> HasCPUBuyableItemAsObservable { get; }
    }
}
