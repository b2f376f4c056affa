using System;
using UnityEngine.EventSystems;

namespace UnityModule
{
    public static class UIBehaviourExtension
    {
        /// <summary>
        /// Pointer-down events of a UI behaviour, for views that import UnityModule but not
        /// UniRx.Triggers; generic, so where both are imported this one ranks first and does the same.
        /// </summary>
        public static IObservable<PointerEventData> OnPointerDownAsObservable<T>(this T self) where T : UIBehaviour =>
            UniRx.Triggers.ObservableTriggerExtensions.OnPointerDownAsObservable(self);
    }
}
