using System;
using UnityEngine;

namespace UniRx
{
    public static class SimpleAnimationExtensions
    {
        /// <summary>Plays the state and emits once, on the first frame after it has finished.</summary>
        public static IObservable<Unit> PlayAsObservable(this SimpleAnimation animation, string stateName)
        {
            return Observable.Defer(() =>
            {
                animation.Play(stateName);
                return Observable.EveryUpdate().Where(_ => !animation.IsPlaying(stateName)).Take(1).AsUnitObservable();
            });
        }
    }
}
