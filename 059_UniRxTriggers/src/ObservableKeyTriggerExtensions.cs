using System;
using UnityEngine;

namespace UniRx.Triggers
{
    public static class ObservableKeyTriggerExtensions
    {
        /// <summary>
        /// Emits on each frame the key goes down while the component's Update runs; ends when the
        /// component is destroyed.
        /// </summary>
        public static IObservable<Unit> OnKeyDownAsObservable(this Component component, KeyCode keyCode) =>
            component.UpdateAsObservable().Where(_ => Input.GetKeyDown(keyCode));
    }
}
