using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using UniRx;
using TMPro;
using Cysharp.Threading.Tasks.Linq;

using CAFU.Core.Presentation.Presenter;
using CAFU.Core.UserInterface.Presentation.View;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Repository;
using CAFU.Scene.Domain;
using CAFU.Scene.Domain.Repository;
using CAFU.Scene.Domain.Service;
using CAFU.Scene.Domain.UseCase;
using CAFU.ScriptableModel.Domain.UseCase;
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.Firebase.Domain.Repository;
using JalsaTia.Common.Firebase.Domain.Service;
using JalsaTia.Solbevio.Constant.GlobalData;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Service;
using JalsaTia.Solbevio.Domain.UseCase;
using JalsaTia.Solbevio.Registry.GlobalData;
using JalsaTia.Solbevio.Utility;


namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// プレゼンター：プレイヤーのアイテム
    /// </summary>

    // プレイヤーのアイテム
    public interface IPlayerItemPresenter : IPlayerPresenter
    {
        // アイテムマップユースケース
        IScriptableModelMapUseCase<ItemModel> ItemMapUseCase { get; }
    }
} // namespace
