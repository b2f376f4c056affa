/*
 * Turns pointer events on a Rect into UniRx streams. Basic down, up, enter, exit and move events
 * each come from their own Subject, which is fed by an event handler on the Rect. The gesture
 * streams combine these events with polling of the current input module. That module must be an
 * AccessibleStandaloneInputModule, or the casts throw. Gesture streams restart after each result
 * through RepeatUntilDestroy, so they keep emitting until the Rect is destroyed.
 */
using System;
using System.Linq;
using ZennoVik.Assemblies.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using ZennoVik.UnityEngineExtensions.EventSystems;
using Rect = ZennoVik.Assemblies.Core.Rect;

namespace ZennoVik {
    public static class RectExtension {
        public static IObservable<PointerEventData> OnFingerDownAsObservable(this Rect self) {
            return self.OnPointerEventAsObservable(EventTriggerType.PointerDown).AsObservable();
        }

        public static IObservable<PointerEventData> OnFingerUpAsObservable(this Rect self) {
            return self.OnPointerEventAsObservable(EventTriggerType.PointerUp).AsObservable();
        }

        public static IObservable<PointerEventData> OnFingerEnterAsObservable(this Rect self) {
            return self.OnPointerEventAsObservable(EventTriggerType.PointerEnter).AsObservable();
        }

        public static IObservable<PointerEventData> OnFingerExitAsObservable(this Rect self) {
            return self.OnPointerEventAsObservable(EventTriggerType.PointerExit).AsObservable();
        }

        public static IObservable<PointerEventData> OnFingerMoveAsObservable(this Rect self) {
            return self.OnPointerEventAsObservable(EventTriggerType.Move).AsObservable();
        }

        /// <summary>
        /// Whichever of down or move fires first starts polling every 100 ms. Pointer deltas are
        /// compared in sliding pairs. A gesture begins when a zero delta is followed by one of
        /// length at least 5: (0,0) then (3,4), whose length is 5, passes, while (0,0) then (1,1)
        /// does not. The first match is emitted, then the chain subscribes again.
        /// </summary>
        public static IObservable<PointerEventData> OnFingerMoveBeginAsObservable(this Rect self) {
            return Observable
                .Amb(self.OnFingerDownAsObservable(), self.OnFingerMoveAsObservable())
                .SelectMany(x => Observable.Interval(TimeSpan.FromMilliseconds(100)))
                .Select(_ => ((AccessibleStandaloneInputModule) EventSystem.current.currentInputModule).GetCurrentPointerEventData())
                .Select(x => x.delta)
                .Buffer(2, 1)
                .Where(xs => xs.Count == 2)
                .Where(xs => xs[0].magnitude <= 5f && xs[1].magnitude >= 5f)
                .Where(xs => xs[0] == Vector2.zero && xs[1] != Vector2.zero)
                .Select(xs => ((AccessibleStandaloneInputModule) EventSystem.current.currentInputModule).GetCurrentPointerEventData())
                .Take(1)
                .RepeatUntilDestroy(self)
                .AsObservable();
        }

        /// <summary>
        /// After each move begin, polls every 100 ms and ends on a pair whose first delta is at
        /// least 5 long and whose second is at most 5. For example, (6,0) then (0,0) ends the move.
        /// </summary>
        public static IObservable<PointerEventData> OnFingerMoveEndAsObservable(this Rect self) {
            return self.OnFingerMoveBeginAsObservable()
                .SelectMany(x => Observable.Interval(TimeSpan.FromMilliseconds(100)))
                .Select(_ => ((AccessibleStandaloneInputModule) EventSystem.current.currentInputModule).GetCurrentPointerEventData())
                .Select(x => x.delta)
                .Buffer(2, 1)
                .Where(xs => xs.Count == 2)
                .Where(xs => xs[0].magnitude >= 5f && xs[1].magnitude <= 5f)
                .Select(xs => ((AccessibleStandaloneInputModule) EventSystem.current.currentInputModule).GetCurrentPointerEventData())
                .Take(1)
                .RepeatUntilDestroy(self)
                .AsObservable();
        }

        /// <summary>
        /// After an enter, emits the current pointer data once per frame until an exit or up event,
        /// then waits for the next enter.
        /// </summary>
        public static IObservable<PointerEventData> OnFingerHoverAsObservable(this Rect self) {
            return self.OnFingerEnterAsObservable()
                .SelectMany(x => self.UpdateAsObservable())
                .Select(_ => ((AccessibleStandaloneInputModule) EventSystem.current.currentInputModule).GetCurrentPointerEventData())
                .TakeUntil(Observable.Amb(self.OnFingerExitAsObservable(), self.OnFingerUpAsObservable()))
                .RepeatUntilDestroy(self)
                .AsObservable();
        }

        /// <summary>
        /// Waits 250 ms after a down or a move end, then emits every frame while the pointer delta
        /// stays zero. It stops at the first nonzero delta, or on exit or up.
        /// </summary>
        public static IObservable<PointerEventData> OnFingerStationaryAsObservable(this Rect self) {
            return Observable.Amb(self.OnFingerDownAsObservable(), self.OnFingerMoveEndAsObservable())
                .Delay(TimeSpan.FromMilliseconds(250))
                .SelectMany(x => self.UpdateAsObservable())
                .Select(_ => ((AccessibleStandaloneInputModule) EventSystem.current.currentInputModule).GetCurrentPointerEventData())
                .TakeWhile(x => x.delta == Vector2.zero)
                .TakeUntil(Observable.Amb(self.OnFingerExitAsObservable(), self.OnFingerUpAsObservable()))
                .RepeatUntilDestroy(self)
                .AsObservable();
        }

        /// <summary>
        /// Each call makes a new Subject and adds another handler to the Rect. The Subject is hot,
        /// so events raised before a subscription are not replayed.
        /// </summary>
        private static IObservable<PointerEventData> OnPointerEventAsObservable(this Rect self, EventTriggerType eventTriggerType) {
            var subject = new UniRx.Subject<PointerEventData>();

            self.AddEventHandler(eventTriggerType, delegate(PointerEventData eventData) {
                if (subject != null) {
                    subject.OnNext(eventData);
                }
            });

            // Completing the Subject when the Rect is destroyed ends every chain built on it.
            self.OnDestroyAsObservable().Subscribe(_ => subject.OnCompleted());

            return subject;
        }
    }
}
