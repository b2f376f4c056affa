/*
 * Defines the shop presenter contract by combining the board-map, dice-roll, linear-map and player
 * presenter interfaces, and adds the shop's item list as both a direct property and an observable
 * stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using UniRx;
using TMPro;

using CAFU.Core.Presentation.Presenter;
using CAFU.LinearMap.Presentation.Presenter;
using JalsaTia.Solbevio.Domain.Model;


namespace JalsaTia.Solbevio.Presentation.Presenter
{
    /// <summary>
    /// プレゼンター：ファゼット商店
    /// </summary>
    public interface IPlayerFakerShopPresenter : IPlayerMasuMapPresenter, IPlayerDiceRollSendPresenter, IPlayerLinearMapPresenter, IPlayerPresenter, ILinearMapPresenter, IPresenter
    {
        /// <summary>商店のアイテムリスト</summary>
        IList<FakerItemModel> ShopItemList { get; }
        /// <summary>
        /// Gives the same item-list type as ShopItemList in observable form, so callers can
        /// subscribe instead of reading the property.
        /// </summary>
        IObservable<IList<FakerItemModel>> ShopItemListAsObservable { get; }

    } // interface
} // namespace
