/*
 * Timer use case extended for boil levels: start and end threshold streams, either for one given
 * NoodleBoilState or with no argument, plus the current TimerValue.
 */
using System;
using JalsaTia.Velnedex.Domain.Enumerates;

namespace JalsaTia.Velnedex.Domain.UseCase
{
	public interface INoodleTimerUseCase : ITimerUseCase
	{
		IObservable<NoodleBoilState> GetStartThresholdTimeAsObservable(NoodleBoilState state);

		IObservable<NoodleBoilState> GetEndThresholdTimeAsObservable(NoodleBoilState state);
			
		IObservable<NoodleBoilState> GetStartThresholdTimeAsObservable();

		IObservable<NoodleBoilState> GetEndThresholdTimeAsObservable();

		float TimerValue { get; }
	}
}
