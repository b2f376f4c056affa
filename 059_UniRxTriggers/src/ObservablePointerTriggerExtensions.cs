using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx.Triggers
{
    public static class ObservablePointerTriggerExtensions
    {
        /// <summary>Emits each pointer press on the object, through the pointer-down trigger it is given once.</summary>
        public static IObservable<PointerEventData> OnPointerDownAsObservable(this GameObject gameObject) =>
            (gameObject.GetComponent<ObservablePointerDownTrigger>() ?? gameObject.AddComponent<ObservablePointerDownTrigger>()).OnPointerDownAsObservable();
    }
}
