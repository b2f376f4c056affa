/*
 * Holds three lists of sushi: toppings, a reactive list of sushi being made and a reactive list of
 * sushi being delivered. Each Add or Replace method takes an ISushiStateModel and builds the
 * matching model from its type and one sprite picked from its state dictionary: the Topping sprite
 * for toppings, and the Plate sprite for the other two. The make and deliver lists are
 * ReactiveCollections, so observers see adds and replacements, while the topping list is a plain
 * List that raises no notifications.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// 寿司モデル
    /// </summary>
    public class SushiModel : IModel
    {
        private readonly List<ISushiModel> toppingSushiModelList = new List<ISushiModel>();
        private readonly ReactiveCollection<IMakeSushiModel> makeSushiModelList = new ReactiveCollection<IMakeSushiModel>();
        private readonly ReactiveCollection<DeliverSushiModel> deliverSushiModelList = new ReactiveCollection<DeliverSushiModel>();

        /// <summary>
        /// トッピング寿司モデルリスト
        /// </summary>
        public List<ISushiModel> ToppingSushiModelList => toppingSushiModelList;

        /// <summary>
        /// 作る寿司モデルリスト
        /// </summary>
        public ReactiveCollection<IMakeSushiModel> MakeSushiModelList => makeSushiModelList;

        /// <summary>
        /// 届ける寿司モデルリスト
        /// </summary>
        public ReactiveCollection<DeliverSushiModel> DeliverSushiModelList => deliverSushiModelList;

        /// <summary>
        /// トッピング寿司モデルを追加する
        /// </summary>
        /// <param name="sushiStateModel">寿司ステートモデル</param>
        public void AddToppingSushiModel(ISushiStateModel sushiStateModel)
        {
            // Uses the Topping entry of the state dictionary; if the given model has no Topping
            // sprite, indexing throws KeyNotFoundException and nothing is added.
            ToppingSushiModelList.Add(
                new ToppingSushiModel(
                    sushiStateModel.SushiType,
                    sushiStateModel.SushiStateDictionary[SushiState.Topping]));
        }

        /// <summary>
        /// 作る寿司モデルを追加する
        /// </summary>
        /// <param name="sushiStateModel">寿司ステートモデル</param>
        public void AddMakeSushiModel(ISushiStateModel sushiStateModel)
        {
            // The new model's index is the count before the add, so indices run 0, 1, 2 in list
            // order; for example, the fourth item added gets index 3.
            MakeSushiModelList.Add(
                new MakeSushiModel(
                    MakeSushiModelList.Count,
                    sushiStateModel.SushiType,
                    sushiStateModel.SushiStateDictionary[SushiState.Plate]));
        }

        /// <summary>
        /// 作る寿司モデルを入れ替える
        /// </summary>
        /// <param name="index">インデックス</param>
        /// <param name="sushiStateModel">寿司ステートモデル</param>
        public void ReplaceMakeSushiModel(int index, ISushiStateModel sushiStateModel)
        {
            // Replacing keeps the slot's index and raises a replace notification on the
            // ReactiveCollection; an index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            MakeSushiModelList[index] = new MakeSushiModel(
                index,
                sushiStateModel.SushiType,
                sushiStateModel.SushiStateDictionary[SushiState.Plate]);
        }
        
        /// <summary>
        /// 届ける寿司モデルを追加する
        /// </summary>
        /// <param name="positionX">x座標</param>
        /// <param name="sushiStateModel">寿司ステートモデル</param>
        public void AddDeliverSushiModel(float positionX, ISushiStateModel sushiStateModel)
        {
            // The x position is passed through unchanged, together with the plate-state sprite.
            DeliverSushiModelList.Add(
                new DeliverSushiModel(
                    positionX,
                    sushiStateModel.SushiType,
                    sushiStateModel.SushiStateDictionary[SushiState.Plate]));
        }
    }
}
