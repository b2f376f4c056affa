using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using UniRx;

using CAFU.Core.Presentation.Presenter;
using CAFU.Core.UserInterface.Presentation.View;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Domain.UseCase.Specification;
using CAFU.Scene.Domain;
using CAFU.Scene.Domain.Repository;
using CAFU.Scene.Domain.Service;
using CAFU.Scene.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.LinearMap.Presentation.Presenter;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Firebase.Domain.Repository;
using JalsaTia.Common.Firebase.Domain.Service;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Repository;
using JalsaTia.Solbevio.Domain.Service;
using JalsaTia.Solbevio.Domain.UseCase;

namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// プレゼンター：プレイヤー
    /// </summary>   

    // プレイヤー
    public interface IPlayerPresenter : IPresenter
    {
        // ラウンド進行ユースケース
        IRoundTurnUseCase<RoundTurnModel> RoundTurnUseCase { get; }


        // プレイヤー地図ユースケース
        IPlayerMapUseCase PlayerMapUseCase { get; }
    }
} // namespace
