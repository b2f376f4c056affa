/*
 * Runs the bowl stage as a state machine over one BowlModel. NextState walks it from Wait through
 * two ingredient rounds and two Mix rounds to Clear and Done, and GetCurrentTimelineName maps the
 * state and counters to the Knead timeline to play. The factory builds the model and announces it
 * on InitializedBowlSubject, and AddKneadScore feeds the score that moves MixFinish onward.
 */
using System;
using System.Linq;

using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;

using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using static JalsaTia.Velnedex.Domain.Enumerates.Workshop.TimelineName;

using UniRx;
using UnityEngine;
using Knead = JalsaTia.Velnedex.Domain.Enumerates.Workshop.TimelineName.Knead;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    public class BowlUseCase : IUseCase
    {
        public class Factory : DefaultUseCaseFactory<BowlUseCase>
        {
            protected override void Initialize(BowlUseCase instance)
            {
                base.Initialize(instance);

                instance.InitializeBowlModel();
            }
        }

        private IBowlModel BowlModel;

        /// <summary>
        /// A ReplaySubject keeps the model pushed at initialization and replays it to subscribers
        /// that arrive later, so views need not subscribe before the factory runs.
        /// </summary>
        public ReplaySubject<IBowlModel> InitializedBowlSubject = new ReplaySubject<IBowlModel>();

        private void InitializeBowlModel()
        {
            BowlModel = (new DefaultModelFactory<JalsaTia.Velnedex.Domain.Model.BowlModel>()).Create();
            BowlModel.State.Value = BowlState.Wait;

            // Fires only when KneadScore changes while State is MixFinish: adding 150 then 60
            // reaches 210, above the threshold of 200, and calls NextState. A score already over
            // the threshold when MixFinish begins waits for the next AddKneadScore.
            BowlModel.KneadScore
                .Where(x => x > Constants.Constants.MIX_THRESHOLD)
                .Where(_ => BowlModel.State.Value == BowlState.MixFinish)
                .Subscribe(_ => NextState());
            
            InitializedBowlSubject.OnNext(BowlModel);
        }

        public void Reload()
        {
            BowlModel.Reload();
        }

        public Knead GetCurrentTimelineName()
        {
            if (BowlModel.State.Value == BowlState.Ingredient)
            {
                if (BowlModel.IngredientCount == 1)
                {
                    return Knead.PutFlour;
                }
                else if (BowlModel.IngredientCount == 2)
                {
                    return Knead.FillWater;
                }
            }
            else if (BowlModel.State.Value == BowlState.Mix)
            {
                // Enum.Parse throws if Knead has no member of that name; NextState enters Mix only
                // after NextMix, so MixCount is 1 or 2, giving Mix1 or Mix2.
                return (Enumerates.Workshop.TimelineName.Knead) Enum.Parse(typeof(Knead), "Mix" + BowlModel.MixCount);
            }
            else if (BowlModel.State.Value == BowlState.Clear)
            {
                return Knead.Clear;
            }
            
            return Knead.Show;
        }
        
        /// <summary>
        /// A full run from Wait: IngredientFinish, Ingredient (count 1), IngredientFinish,
        /// Ingredient (count 2), MixFinish, Mix and MixFinish twice (MixCount 1, then 2), Clear,
        /// Done; calls at Done do nothing.
        /// </summary>
        public void NextState()
        {
            switch (BowlModel.State.Value)
            {
                case BowlState.Wait:
                    ChangeState(BowlState.IngredientFinish);
                    break;
                case BowlState.Ingredient:
                    if (HasNextIngredient())
                    {
                        ChangeState(BowlState.IngredientFinish);
                    }
                    else
                    {
                        ChangeState(BowlState.MixFinish);
                    }
                    break;
                case BowlState.IngredientFinish:
                    NextIngredient();
                    ChangeState(BowlState.Ingredient);
                    break;
                case BowlState.Mix:
                    ChangeState(BowlState.MixFinish);
                    break;
                case BowlState.MixFinish:
                    if (HasNextMix())
                    {
                        NextMix();
                        ChangeState(BowlState.Mix);
                    }
                    else
                    {
                        ChangeState(BowlState.Clear);
                    }
                    break;
                case BowlState.Clear:
                    ChangeState(BowlState.Done);
                    break;
                case BowlState.Done:
                    break;
            }
        }

        private bool HasNextIngredient()
        {
            return BowlModel.IngredientCount < 2;
        }

        private void NextIngredient()
        {
            BowlModel.IngredientCount++;
        }
        
        private bool HasNextMix()
        {
            return BowlModel.MixCount < 2;
        }

        private void NextMix()
        {
            // Zeroing the score first starts each round from nothing; the zero write fails the
            // threshold filter, so it does not re-enter NextState.
            BowlModel.KneadScore.Value = 0;
            BowlModel.MixCount++;
        }
        
        private void ChangeState(BowlState state)
        {
            BowlModel.State.Value = state;
        }

        public void AddKneadScore(float score)
        {
            BowlModel.KneadScore.Value += score;
        }

        public IObservable<Unit> OnChangeStateAsObservable(BowlState state)
        {
            // ReactiveProperty sends its current value on subscribe, so this fires at once if
            // State already equals state; repeated writes of the same value send nothing.
            return BowlModel.State.Where(x => x == state).AsUnitObservable();
        }
    }
}
