/*
 * A judgment popup that ends itself after the length of its own sound. OnEnd runs at most once, so
 * an early call and the later timer invoke the callback only once. The object is destroyed one
 * frame's time later.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.Udon {
    [RequireComponent(typeof(AudioSource))]
    public class OrderJudge : MonoBehaviour, IView {
        #region Variable
        private bool IsEnd { get; set; } = false;
        #endregion

        #region Unity
        public void OnStart(Action action) {
            var length = this.GetComponent<AudioSource>().clip.length;
            Observable.Timer(TimeSpan.FromSeconds(length))
                .Subscribe(_ => {
                    this.OnEnd(action);
                })
                .AddTo(this);
        }

        public void OnEnd(Action action) {
            if (this.IsEnd) {
                return;
            }

            this.IsEnd = true;
            action();
            Destroy(this.gameObject, Time.deltaTime);
        }
        #endregion
    }
}
