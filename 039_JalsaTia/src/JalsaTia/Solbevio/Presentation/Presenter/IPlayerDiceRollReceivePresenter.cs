/*
 * Declares two presenters around a dice value. The receiving one extends IPlayerPresenter and
 * exposes the value as a stream. The sending one extends IPlayerLinearMapPresenter and exposes
 * DiceValue, which can be read and set. Both carry a routing use case.
 */
#region Namespace
using System;
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.ScriptableModel.Utility;
using CAFU.StoreModel.Domain.UseCase;
using CAFU.StoreModel.Utility;
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.UseCase;
using UniRx;
#endregion

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// プレイヤーのサイコロの出目情報を受け取るプレゼンター
    /// </summary>
    public interface IPlayerDiceRollReceivePresenter : IPlayerPresenter
    {
        IRoutingUseCase RoutingUseCase { get; }

        IObservable<int> DiceValueAsObservable { get; }
    }
    /// <summary>
    /// プレイヤーのサイコロの出目情報を送信するプレゼンター
    /// </summary>
    public interface IPlayerDiceRollSendPresenter : IPlayerLinearMapPresenter
    {
        IRoutingUseCase RoutingUseCase { get; }

        /// <summary>
        /// Writable here, unlike the receiving side, which only offers the value as an observable.
        /// </summary>
        int DiceValue { get; set; }
        
    }
}
