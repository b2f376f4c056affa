/*
 * Runs rounds and turns on a live RoundTurnModel and persists them through a StoreUseCase under
 * the key "FinishRoundTurn". Model is the live state that observers watch; StoredModel is the
 * store's last loaded snapshot. Save copies live state into the snapshot and writes it. Load reads
 * the snapshot and copies it into the live model. The live model is never replaced, so
 * subscriptions taken on Model keep working across Load and Clear. SetUp supplies the play order,
 * and NextTurn moves through that order and wraps into the next round.
 */
using Castle.Core.Internal;
using CAFU.TurnBasedStrategy.Domain.Model;
using CAFU.TurnBasedStrategy.Scripts.Data.Entity;
using CAFU.TurnBasedStrategy.Scripts.Domain.Translator;
using CAFU.StoreModel.Domain.UseCase;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CAFU.KeyValueStore.Domain.Repository;
using System;
using UniRx;
using CAFU.Core.Domain.Model;

namespace CAFU.TurnBasedStrategy.Domain.UseCase
{
    public class RoundTurnUseCase : IRoundTurnUseCase<RoundTurnModel>
    {
        public const string KvsKey = "FinishRoundTurn";

        public RoundTurnModel Model { get; private set; }
        public RoundTurnModel StoredModel { get { return StoreUseCase.Model; } }

        StoreUseCase<RoundTurnModel, FinishRoundTurnEntity, FinishRoundTurnModelTranslator, FinishRoundTurnEntityTranslator> StoreUseCase { get; }
        
        /// <summary>
        /// Each turn start emits the live model itself, so subscribers read the round, turn and
        /// player from it.
        /// </summary>
        public IObservable<RoundTurnModel> TurnStartedAsObservable { get { return Model.TurnStartedAsObservable.Select(playerId => Model); } }
        public IObservable<int> CurrentTurnAsObservable { get { return Model.Turn; } }

        public RoundTurnUseCase(IKeyValueRepository repository)
        {
            StoreUseCase = new StoreUseCase<RoundTurnModel, FinishRoundTurnEntity, FinishRoundTurnModelTranslator, FinishRoundTurnEntityTranslator>(repository, KvsKey);
            Model = new RoundTurnModel();
        }

        public void Save()
        {
            // Writing into the stored model's own properties, rather than replacing it, keeps the
            // instance the store will translate and save.
            Model.CopyTo(StoredModel);
            StoreUseCase.Save();
        }

        /// <summary>
        /// セーブの前には必ずLoadを実行させる
        /// </summary>
        public void Load()
        {
            StoreUseCase.Load();
            // Copying into Model instead of replacing it keeps existing subscribers attached; they
            // see the loaded Round and Turn.
            StoredModel.CopyTo(Model);
        }

        public void Clear()
        {
            Model.Clear();
        }

        public void SetUp(int playerCount, IList<int> playerIdOrderList)
        {
            Model.PlayerCount = playerCount;
            // ToList copies the caller's list, so later changes to that list do not change the
            // play order.
            Model.PlayOrderList = playerIdOrderList.ToList();
        }

        public void NextTurn()
        {
            // With 3 players, Turn 2 is the last slot (2 >= 3 - 1), so Turn returns to 0 and Round
            // goes up by one. Otherwise Turn moves to 1 or 2. Turn is reset before Round changes,
            // so Turn subscribers fire first. With a single player Turn stays 0, and
            // ReactiveProperty does not re-send an unchanged value, so only Round signals the
            // change.
            if (Model.Turn.Value >= Model.PlayOrderList.Count - 1)
            {
                Model.Turn.Value = 0;
                Model.Round.Value++;
            }
            else
            {
                Model.Turn.Value++;
            }
        }
    }
}
