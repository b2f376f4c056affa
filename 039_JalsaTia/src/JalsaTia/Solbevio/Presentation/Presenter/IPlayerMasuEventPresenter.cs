using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using UniRx;
using Cysharp.Threading.Tasks.Linq;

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
using CAFU.Routing.Domain.UseCase;
using CAFU.Advertise.Presentation.Presenter;
using JalsaTia.Common.Projects.Parameter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Firebase.Domain.Repository;
using JalsaTia.Common.Firebase.Domain.Service;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Repository;
using JalsaTia.Solbevio.Domain.Service;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Utility;


namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// プレゼンター：プレイヤーのマス目イベント
    /// </summary>

    // プレイヤーのマス目イベント
    public interface IPlayerMasuEventPresenter : IPlayerPresenter
    {
        // 遷移ユースケース
        TransitionUseCase TransitionUseCase { get; }

        // ページルーティングユースケース
        IRoutingUseCase RoutingUseCase { get; }

        // ターンステートユースケース
        ITurnStateUseCase TurnStateUseCase { get; }

        // マスマップユースケース
        IMasuMapUseCase MasuMapUseCase { get; }
    }
} // namespace
