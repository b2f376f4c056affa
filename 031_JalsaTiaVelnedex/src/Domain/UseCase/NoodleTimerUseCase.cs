/*
 * Adds noodle-boiling checks to the shared timer use case. It turns the elapsed time from the base
 * model into one-shot events per boil state. Each state has a start time read from the per-state
 * wait table and an end time two seconds later. The no-argument overloads merge the four states
 * into one stream that emits each state as its time is passed.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Velnedex.Domain.Constants;
using JalsaTia.Velnedex.Domain.Enumerates;
using UniRx;

namespace JalsaTia.Velnedex.Domain.UseCase
{
    public class NoodleTimerUseCase : TimerUseCase, INoodleTimerUseCase
    {
        public class Factory : DefaultUseCaseFactory<NoodleTimerUseCase>
        {
            protected override void Initialize(NoodleTimerUseCase instance)
            {
                base.Initialize(instance);
                instance.Initialize();
            }
        }

        public IObservable<NoodleBoilState> GetStartThresholdTimeAsObservable(NoodleBoilState state){
            // The table is indexed by the enum's integer value, so its order must match
            // NoodleBoilState.
            float threshold = Constants.Constants.NOODLE_BOIL_STATE_WAIT_SECOND[(int)state];
            // First makes each stream emit once, on the first tick past the threshold, and then
            // complete. A subscriber that attaches late still gets the state at its next tick.
            return Model.TimerAsObservable
                        .Where(time => threshold < time)
                        .First()
                        .Select(_ => state);
        }

        public IObservable<NoodleBoilState> GetStartThresholdTimeAsObservable(){
            // Each merged stream emits its state once, so the output shows every boil state in the
            // order its time passes.
            return Observable.Merge(GetStartThresholdTimeAsObservable(NoodleBoilState.VeryHard),
                                    GetStartThresholdTimeAsObservable(NoodleBoilState.Hard),
                                    GetStartThresholdTimeAsObservable(NoodleBoilState.Normal),
                                    GetStartThresholdTimeAsObservable(NoodleBoilState.Soft));
        }

        public IObservable<NoodleBoilState> GetEndThresholdTimeAsObservable(NoodleBoilState state){
            // The end point is two seconds after the start, for example a 5-second entry starts at
            // just over 5 and ends at just over 7.
            float threshold = Constants.Constants.NOODLE_BOIL_STATE_WAIT_SECOND[(int)state] + 2f;
            return Model.TimerAsObservable
                        .Where(time => threshold < time)
                        .First()
                        .Select(_ => state);
        }

        public IObservable<NoodleBoilState> GetEndThresholdTimeAsObservable(){
            return Observable.Merge(GetEndThresholdTimeAsObservable(NoodleBoilState.VeryHard),
                                    GetEndThresholdTimeAsObservable(NoodleBoilState.Hard),
                                    GetEndThresholdTimeAsObservable(NoodleBoilState.Normal),
                                    GetEndThresholdTimeAsObservable(NoodleBoilState.Soft));
        }

        public float TimerValue => Model.Time;
    }
}
