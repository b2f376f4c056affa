/*
 * Timer contract with Start, Stop, Pause and Resume controls, and observable streams for start,
 * finish, remaining time and elapsed time.
 */
using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace JalsaTia.Velnedex.Domain.UseCase
{
	public interface ITimerUseCase : IUseCase
	{
		void Start(float timeSeconds);
		void Stop();
		void Pause();
		void Resume();
		IObservable<Unit> StartedAsObservable { get; }
		IObservable<Unit> FinishedAsObservable { get; }
		IObservable<float> RemainTimeAsObservable { get; }
		IObservable<float> ElapsedTimeAsObservable { get; }
	}
}
