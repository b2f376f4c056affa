/*
 * Holds the list of sushi being prepared and counts finished ones in a reactive property.
 * OnEndPrepareAsObservable emits when that count reaches three, and callers report each finished
 * sushi through PreparedSushi.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Elnotra.Domain.Enumerates;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace JalsaTia.Elnotra.Domain.Model
{
    /// <summary>
    /// Prepareモデル
    /// </summary>
    public class PrepareModel : IModel
    {
        /// <summary>お寿司数</summary>
        private const int PREPARE_SUSHI_COUNT = 3;
        
        private readonly List<IPrepareSushiModel> prepareSushiModelList = new List<IPrepareSushiModel>();

        /// <summary>
        /// Starts at 0. A ReactiveProperty replays its current value to each new subscriber, so
        /// subscribing after the count has reached 3 still signals the end at once.
        /// </summary>
        private IntReactiveProperty PreparedSushiCountReactiveProperty { get; } = new IntReactiveProperty(0);

        /// <summary>
        /// 準備お寿司
        /// </summary>
        public List<IPrepareSushiModel> PrepareSushiModelList => prepareSushiModelList;

        /// <summary>
        /// 準備終了を非同期で Observable として取得する
        /// </summary>
        /// <returns>準備終了非同期Observable</returns>
        public IObservable<Unit> OnEndPrepareAsObservable()
            => PreparedSushiCountReactiveProperty
               .Where(x => x == PREPARE_SUSHI_COUNT)
               .AsUnitObservable();

        /// <summary>
        /// 準備終え直後 ※1つ作成したらコールする
        /// </summary>
        public void PreparedSushi()
        {
            // Each call adds one with no upper bound; only the step from 2 to 3 passes the filter,
            // so a fourth call does not signal again.
            PreparedSushiCountReactiveProperty.Value++;
        }
    }
}
