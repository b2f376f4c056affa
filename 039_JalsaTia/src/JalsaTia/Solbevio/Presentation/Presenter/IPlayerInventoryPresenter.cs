using System;
using System.Collections;
using System.Collections.Generic;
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
using CAFU.Routing.Domain.UseCase;
using JalsaTia.Common.Projects.Parameter;
using JalsaTia.Common.Firebase.Domain.Repository;
using JalsaTia.Common.Firebase.Domain.Service;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Domain.Service;
using JalsaTia.Solbevio.Domain.UseCase;


namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// プレゼンター：プレイヤーのインベントリ
    /// </summary>
    public interface IPlayerInventoryPresenter : IPresenter
    {
        /// <summary>動的変化通知：プレイヤーの所持アイテムのUI関連の通知</summary>
        IObservable<IList<ItemModel>> PlayerItemsUpdatedAsObservable { get; }

        /// <summary>動的変化通知：プレイヤーの所持金のUI関連の通知</summary>
        IObservable<int> PlayerMoneyChangedAsObservable { get; }
    }
} // namespace
