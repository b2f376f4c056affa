/*
 * Runs the bowl-choice step as a single state machine over two bowl models, one White and one Red,
 * which the factory creates and publishes once on a replaying subject. The state steps forward on
 * each NextState call through Wait, WaitFinish, Choice, ChoiceFinish, Pour and Done.
 * SelectNoodleBowl marks one bowl and advances the state. After that, the timeline getters turn
 * the current state and the chosen bowl into timeline names. Reload resets the state, both models
 * and the selection latch so the sequence can run again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Velnedex.Domain.Enumerates;
using JalsaTia.Velnedex.Domain.Enumerates.Workshop;
using JalsaTia.Velnedex.Domain.Model;
using UniRx;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    public class NoodleBowlUseCase : ISingletonUseCase
    {
        /// <summary>
        /// A replay subject hands both models, White first, to subscribers that attach after
        /// initialization.
        /// </summary>
        public ReplaySubject<INoodleBowlModel> InitializedNoodleBowlSubject = new ReplaySubject<INoodleBowlModel>();
        /// <summary>
        /// Starts at Wait, which is the first value NextState moves from.
        /// </summary>
        private ReactiveProperty<NoodleBowlState> State { get; set; } = new ReactiveProperty<NoodleBowlState>(NoodleBowlState.Wait);
        private List<INoodleBowlModel> NoodleBowlModelList = new List<INoodleBowlModel>();
        public class Factory : DefaultUseCaseFactory<NoodleBowlUseCase>
        {
            /// <summary>
            /// Runs when the factory creates the instance, so the list holds both bowl types before
            /// any other member reads it.
            /// </summary>
            protected override void Initialize(NoodleBowlUseCase instance)
            {
                base.Initialize(instance);
                instance.InitializeNoodleBowlModel();
            }
        }
        /// <summary>
        /// Latch that lets SelectNoodleBowl take effect only once until Reload clears it.
        /// </summary>
        bool Selected { get; set; }
        
        /// <summary>
        /// First throws if no model of the type exists, so these lookups depend on
        /// InitializeNoodleBowlModel having run.
        /// </summary>
        INoodleBowlModel RedNoodleBowlModel => NoodleBowlModelList.First(x => x.Type == NoodleBowlType.Red);
        INoodleBowlModel WhiteNoodleBowlModel => NoodleBowlModelList.First(x => x.Type == NoodleBowlType.White);

        /// <summary>
        /// Falls back to the White bowl when nothing is selected, so getters that read it still get
        /// a bowl before the player chooses.
        /// </summary>
        INoodleBowlModel SelectedNoodleBowlModel => NoodleBowlModelList.FirstOrDefault(x => x.Selected) ?? WhiteNoodleBowlModel;

        private void InitializeNoodleBowlModel()
        {
            var noodleBowlWhiteModel = new DefaultModelFactory<NoodleBowlModel>().Create();
            noodleBowlWhiteModel.Type = NoodleBowlType.White;
            NoodleBowlModelList.Add(noodleBowlWhiteModel);
            var noodleBowlRedModel = new DefaultModelFactory<NoodleBowlModel>().Create();
            noodleBowlRedModel.Type = NoodleBowlType.Red;
            NoodleBowlModelList.Add(noodleBowlRedModel);
            InitializedNoodleBowlSubject.OnNext(noodleBowlWhiteModel);
            InitializedNoodleBowlSubject.OnNext(noodleBowlRedModel);
        }

        private void ChangeState(NoodleBowlState state){
            State.Value = state;
        }
        
        public void Reload(){
            State.Value = NoodleBowlState.Wait;
            // Each model resets itself; the Selected flags on the models are not cleared here.
            NoodleBowlModelList.ForEach(x => {x.Reload();});
            Selected = false;
        }

        public void SelectNoodleBowl(NoodleBowlType type)
        {
            // Later calls are ignored until Reload, so a second tap cannot change the bowl or
            // advance the state twice.
            if(Selected) return;
            // Clears every flag first so exactly one model carries Selected and the FirstOrDefault
            // lookup finds it.
            NoodleBowlModelList.ForEach(x => x.Selected = false);
            NoodleBowlModelList.First(x => x.Type == type).Selected = true;
            Selected = true;
            // Selecting also advances the state by one step, for example from Choice to
            // ChoiceFinish.
            NextState();
        }

        public TimelineName.ChoiceBowl GetCurrentTimelineName()
        {
            // Choice and Pour each pick a Red or White variant; for example, Pour with the Red
            // bowl gives Pour_Red.
            if (State.Value == NoodleBowlState.Choice && SelectedNoodleBowlModel != null) 
            {
                if(SelectedNoodleBowlModel.Type == NoodleBowlType.Red) return TimelineName.ChoiceBowl.Select_Red;
                return TimelineName.ChoiceBowl.Select_White;
            }            
            if (State.Value == NoodleBowlState.Pour && SelectedNoodleBowlModel != null) 
            {
                if(SelectedNoodleBowlModel.Type == NoodleBowlType.Red) return TimelineName.ChoiceBowl.Pour_Red;
                return TimelineName.ChoiceBowl.Pour_White;
            }
            // Every other state, including Wait and Done, uses the Show timeline.
            return TimelineName.ChoiceBowl.Show;
        }

        public void NextState()
        {
            // Each call moves exactly one step along Wait, WaitFinish, Choice, ChoiceFinish, Pour
            // and Done.
            switch (State.Value)
            {
                case NoodleBowlState.Wait:
                    ChangeState(NoodleBowlState.WaitFinish);
                    break;
                case NoodleBowlState.WaitFinish:
                    ChangeState(NoodleBowlState.Choice);
                    break;
                case NoodleBowlState.Choice:
                    ChangeState(NoodleBowlState.ChoiceFinish);
                    break;
                case NoodleBowlState.ChoiceFinish:
                    ChangeState(NoodleBowlState.Pour);
                    break;
                case NoodleBowlState.Pour:
                    ChangeState(NoodleBowlState.Done);
                    break;
                // Done is terminal; only Reload returns the state to Wait.
                case NoodleBowlState.Done:
                    break;
            }
        }
        public IObservable<Unit> OnChangeStateAsObservable(NoodleBowlState state){
            // A UniRx ReactiveProperty sends its current value on subscribe, so subscribing while
            // already in the state fires at once.
            return State.Where(x => x == state).AsUnitObservable();
        }

        public TimelineName.Topping GetToppingTimelineName()
        {
            // Any type other than Red gets the White topping timeline.
            if(SelectedNoodleBowlModel.Type == NoodleBowlType.Red)   return TimelineName.Topping.Show_Red;
            if(SelectedNoodleBowlModel.Type == NoodleBowlType.White) return TimelineName.Topping.Show_White;
            return TimelineName.Topping.Show_White;
        }
    }
}
