/*
 * Runs the dough stage as a state machine over one DoughModel: NextState alternates StepFinish and
 * Step for eight steps, then passes through Clear and ClearFinish to Done. GetCurrentTimelineName
 * turns the state and step count into a Step timeline name, folding later steps onto alternating 3
 * and 4. The factory builds the model and announces it on InitializedDoughSubject, and two helpers
 * let callers react to a given state or step count.
 */
using System;
using System.Linq;

using CAFU.Core.Domain.Model;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;

using JalsaTia.Velnedex.Domain.Model;
using JalsaTia.Velnedex.Domain.Enumerates;
using static JalsaTia.Velnedex.Domain.Enumerates.Workshop.TimelineName;

using UniRx;
using UnityEngine;
using UnityEngine.Playables;
using Step = JalsaTia.Velnedex.Domain.Enumerates.Workshop.TimelineName.Step;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    public class DoughUseCase : ISingletonUseCase
    {
        public class Factory : DefaultUseCaseFactory<DoughUseCase>
        {
            protected override void Initialize(DoughUseCase instance)
            {
                base.Initialize(instance);

                instance.InitializeDoughModel();
            }
        }

        private IDoughModel DoughModel;

        public ReplaySubject<IDoughModel> InitializedDoughSubject = new ReplaySubject<IDoughModel>();

        private void InitializeDoughModel()
        {
            DoughModel = (new DefaultModelFactory<Model.DoughModel>()).Create();
            DoughModel.State.Value = DoughState.Wait;
            
            InitializedDoughSubject.OnNext(DoughModel);
        }

        private bool HasNextStep()
        {
            // StepFinish advances for StepCount 0 through 7 and moves to Clear at 8.
            return DoughModel.StepCount.Value < 8;
        }

        /// <summary>
        /// Counts 1 to 3 map to themselves; from 4 on, even gives 4 and odd gives 3, so counts 1 to
        /// 8 play Step1, 2, 3, 4, 3, 4, 3, 4.
        /// </summary>
        private int StepNumber()
        {
            if (DoughModel.StepCount.Value < 4)
            {
                return DoughModel.StepCount.Value;
            }

            return DoughModel.StepCount.Value % 2 == 0 ? 4 : 3;
        }
        
        private void NextStep()
        {
            // StepCount changes before State, so StepCount observers still see StepFinish and
            // would get Show from GetCurrentTimelineName.
            DoughModel.StepCount.Value++;
            ChangeState(DoughState.Step);
        }

        public void Reload()
        {
            DoughModel.Reload();
        }

        public Enumerates.Workshop.TimelineName.Step GetCurrentTimelineName()
        {
            if (DoughModel.State.Value == DoughState.Step)
            {
                // Enum.Parse throws if Step lacks that member; in the Step state StepNumber yields
                // only 1 to 4.
                return (Enumerates.Workshop.TimelineName.Step) Enum.Parse(typeof(Step), "Step" + StepNumber());
            }
            else if (DoughModel.State.Value == DoughState.Clear)
            {
                return Enumerates.Workshop.TimelineName.Step.Clear;
            }

            return Enumerates.Workshop.TimelineName.Step.Show;
        }
        public StepFinish GetFinishTimelineName()
        {
            return StepFinish.Clear;
        }
        
        public void NextState()
        {
            switch (DoughModel.State.Value)
            {
                // Wait skips Step, so the first Step state comes from the StepFinish branch with
                // StepCount rising to 1.
                case DoughState.Wait:
                    ChangeState(DoughState.StepFinish);
                    break;
                case DoughState.Step:
                    ChangeState(DoughState.StepFinish);
                    break;
                case DoughState.StepFinish:
                    if (HasNextStep())
                    {
                        NextStep();
                    }
                    else
                    {
                        ChangeState(DoughState.Clear);
                    }
                    break;
                case DoughState.Clear:
                    ChangeState(DoughState.ClearFinish);
                    break;
                case DoughState.ClearFinish:
                    ChangeState(DoughState.Done);
                    break;
                case DoughState.Done:
                    break;
            }
        }

        private void ChangeState(DoughState state)
        {
            DoughModel.State.Value = state;
        }
        
        public IObservable<Unit> OnChangeStateAsObservable(DoughState state)
        {
            return DoughModel.State.Where(x => x == state).AsUnitObservable();
        }

        /// <summary>
        /// Fires at once if StepCount already equals count, since ReactiveProperty sends its
        /// current value on subscribe.
        /// </summary>
        public IObservable<Unit> OnChangeStepCountAsObservable(int count)
        {
            return DoughModel.StepCount.Where(x => x == count).AsUnitObservable();
        }
    }
}
