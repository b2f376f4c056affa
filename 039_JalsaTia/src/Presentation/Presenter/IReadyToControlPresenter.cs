#region Namespace
using System;
using CAFU.Core.Presentation.Presenter;
using UniRx;
#endregion

namespace Presentation.Presenter
{
    /// <summary>
    /// モデル初期化完了後にビューが取得できるようにするためのプレゼンター
    /// </summary>
    public interface IReadyToControlPresenter :IPresenter
    {
        /// <summary>
        /// モデル初期化が完了次第、１回だけ通知するストリーム
        /// </summary>
        IObservable<Unit> ReadyToControlAsObservable { get; }
    }
}
