/*
 * Signals readiness: Ready pushes true through a plain subject, so only observers that subscribed
 * before the call are notified, and nothing is replayed.
 */
using System;
using CAFU.Core.Domain.Model;
using UniRx;

namespace JalsaTia.Top.Domain.Model
{
    public class ReadyStateModel : IReadyStateModel, ISingletonModel
    {
        Subject<bool> ReadySubject { get; } = new Subject<bool>();

        public IObservable<Unit> OnReadyAsObservable =>
            ReadySubject.Where(x => x).AsUnitObservable();

        public void Ready()
        {
            ReadySubject.OnNext(true);
        }
    }
}
