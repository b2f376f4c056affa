/*
 * Turns a PlayableDirector's played, paused and stopped events into observables of Information,
 * which carries the director that raised the event. Information sits in UniRx.Triggers and is
 * reached through an alias, so the extensions in UniRx can name it. Every extension goes through
 * FromEvent.
 */
using System;
using UnityEngine.Playables;
using Information = UniRx.Triggers.ObservablePlayableBehaviourTrigger.Information;

namespace UniRx.Triggers
{
    public static class ObservablePlayableBehaviourTrigger
    {
        /// <summary>
        /// A new one wraps each event's director; it holds nothing else.
        /// </summary>
        public class Information
        {
            public Information(PlayableDirector playableDirector)
            {
                PlayableDirector = playableDirector;
            }

            public PlayableDirector PlayableDirector { get; }
        }
    }
}

namespace UniRx
{
    /// <summary>
    /// A PlayableDirector's playback as observables: a behaviour plays and its graph starts when
    /// the director starts playing; both stop when it stops. In namespace UniRx, as the callers that
    /// import only UniRx reach them.
    /// </summary>
    public static class PlayableBehaviourExtensions
    {

        public static IObservable<Information> OnBehaviourPlayAsObservable(this PlayableDirector director) =>
            FromEvent(h => director.played += h, h => director.played -= h);

        public static IObservable<Information> OnBehaviourPauseAsObservable(this PlayableDirector director) =>
            FromEvent(h => director.paused += h, h => director.paused -= h);

        public static IObservable<Information> OnBehaviourStopAsObservable(this PlayableDirector director) =>
            FromEvent(h => director.stopped += h, h => director.stopped -= h);

        /// <summary>
        /// Hooks the same played event as OnBehaviourPlayAsObservable, so both emit together.
        /// </summary>
        public static IObservable<Information> OnGraphStartAsObservable(this PlayableDirector director) =>
            FromEvent(h => director.played += h, h => director.played -= h);

        /// <summary>
        /// Hooks the same stopped event as OnBehaviourStopAsObservable.
        /// </summary>
        public static IObservable<Information> OnGraphStopAsObservable(this PlayableDirector director) =>
            FromEvent(h => director.stopped += h, h => director.stopped -= h);

        /// <summary>
        /// Each subscription adds its own handler to the director's event and removes it on
        /// dispose.
        /// </summary>
        static IObservable<Information> FromEvent(Action<Action<PlayableDirector>> addHandler, Action<Action<PlayableDirector>> removeHandler) =>
            Observable.FromEvent(addHandler, removeHandler).Select(x => new Information(x));
    }
}
