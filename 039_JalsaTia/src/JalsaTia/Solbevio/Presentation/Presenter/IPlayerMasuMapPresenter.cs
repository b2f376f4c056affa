using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using UniRx;
using Cysharp.Threading.Tasks.Linq;

using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Domain.UseCase.Specification;
using CAFU.Scene.Domain;
using CAFU.Scene.Domain.Repository;
using CAFU.Scene.Domain.Service;
using CAFU.Scene.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using JalsaTia.Common.Firebase.Domain.Repository;
using JalsaTia.Common.Firebase.Domain.Service;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Service;
using JalsaTia.Solbevio.Domain.UseCase;


namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// プレゼンター：プレイヤーのマス目マップ
    /// </summary>

    // プレイヤーのマス目マップ
    public interface IPlayerMasuMapPresenter : IPlayerLinearMapPresenter
    {
        // マスマップユースケース
        IMasuMapUseCase MasuMapUseCase { get; }

        // アイテムマップユースケース
        IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; }
    }
}
