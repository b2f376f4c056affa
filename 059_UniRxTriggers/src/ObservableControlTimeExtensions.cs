using System;
using UnityEngine.Playables;
using Information = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace UniRx
{
    /// <summary>A director's controlled time as an observable: it stops when the director stops.</summary>
    public static class ObservableControlTimeExtensions
    {
        public static IObservable<Information> OnControlTimeStopAsObservable(this PlayableDirector director) =>
            Observable.FromEvent<PlayableDirector>(h => director.stopped += h, h => director.stopped -= h).Select(x => new Information(x));
    }
}
