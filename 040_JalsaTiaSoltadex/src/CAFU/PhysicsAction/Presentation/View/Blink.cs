/*
 * Turns the listed components on and off in a repeating timed pattern for as long as this object
 * stays enabled.
 */
using System;
using System.Linq;
using JalsaTia.Soltadex.Util;
using UniRx;
using UnityEngine;

namespace CAFU.PhysicsAction.Presentation.View
{
    public class Blink : MonoBehaviour
    {
        public Behaviour[] EnableComponents;

        public float[] BlinkPattern = {1.0f, 0.5f};

        private void OnEnable()
        {
            // Each entry emits its index after that many seconds, chained and looped; with {1.0,
            // 0.5}, index 0 (even) disables after 1 s, then index 1 (odd) enables 0.5 s later,
            // until disable stops it.
            ObservableEx.Returns(BlinkPattern)
                .WithIndexed()
                .Select(it => Observable.Return(it.Index).Delay(TimeSpan.FromSeconds(it.Value)))
                .Concat()
                .Repeat()
                .TakeUntilDisable(this)
                .Subscribe(index => Switch(index%2 == 1));
        }

        private void Switch(bool enable)
        {
            foreach (var component in EnableComponents)
            {
                component.enabled = enable;
            }
        }
    }
}
