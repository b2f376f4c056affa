using System;
using UniRx;
using UnityEngine;

namespace UnityModule.AnimationEventDispatcher
{
    /// <summary>
    /// Target of animation events placed at the start and end of clips: the clips call
    /// DispatchBegin and DispatchEnd, and views listen through the observables.
    /// </summary>
    public class GeneralDispatcher : MonoBehaviour
    {
        readonly Subject<AnimationEvent> beginSubject = new Subject<AnimationEvent>();
        readonly Subject<AnimationEvent> endSubject = new Subject<AnimationEvent>();

        public void DispatchBegin(AnimationEvent animationEvent) => beginSubject.OnNext(animationEvent);

        public void DispatchEnd(AnimationEvent animationEvent) => endSubject.OnNext(animationEvent);

        public IObservable<AnimationEvent> OnDispatchBeginAsObservable() => beginSubject;

        public IObservable<AnimationEvent> OnDispatchEndAsObservable() => endSubject;

        public IObservable<AnimationEvent> OnDispatchEndAsObservable(string clipName) =>
            endSubject.Where(x => x.animatorClipInfo.clip.name == clipName);
    }
}
