#region Namespace
using System;
using CAFU.Core.Presentation.Presenter;
using UniRx;
#endregion

namespace CAFU.LazyEventHook.Presentation.Presenter
{
    /// <summary>
    /// イベント登録を開始するプレゼンターを表す
    /// </summary>
    public interface ILazyEventHookPresenter : IPresenter
    {
        /// <summary>
        /// イベントの登録を開始する
        /// </summary>
        IDisposable Start();

        /// <summary>
        /// イベントの登録開始が通知され続けるストリーム
        /// </summary>
        IObservable<Unit> StartedAsObservable { get; }
    }
}
