/*
 * Animates a guide image that slides repeatedly between two anchored positions. Awake hides the
 * image. OnStart starts an endless eased tween and shows the image, and the image is disabled
 * whenever the presenter reports the game paused. OnDestroy disposes the tween.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.Udon {
    [RequireComponent(typeof(Image))]
    public class Guide : UIBehaviour, IView {
        #region define
        /// <summary>
        /// Seconds for one pass of the tween from 'from' to 'to'.
        /// </summary>
        private readonly float TWEEN_TIME = 3.0f;
        #endregion

        #region Variable
        private RectTransform rect = null;
        private RectTransform Rect {
            get { return this.rect; }
        }

        private Image guideImage = null;
        private Image GuideImage {
            get { return this.guideImage; }
        }

        private IDisposable MoveTweenStream { get; set; } = null;
        #endregion

        #region Unity
        protected override void Awake() {
            base.Awake();

            this.rect = this.GetComponent<RectTransform>();

            this.guideImage = this.GetComponent<Image>();
            this.GuideImage.enabled = false;
        }

        public void OnStart(Vector2 from, Vector2 to) {
            // The tween value runs from 0 to 1 over TWEEN_TIME with a quartic ease-in and restarts
            // at 0 on each loop. At v = 0.5, for example, the image sits midway between from and
            // to. The lerp keeps running during a pause; only the image is disabled.
            this.MoveTweenStream = ObservableTween.Tween(
                () => { return 0.0f; },
                () => { return 1.0f; },
                () => { return this.TWEEN_TIME; },
                ObservableTween.EaseType.InQuartic,
                ObservableTween.LoopType.Repeat,
                () => { }
            ).Subscribe(v => {
                if (this.GetPresenter().IsGamePause) {
                    this.GuideImage.enabled = false;
                }
                this.rect.anchoredPosition = Vector2.Lerp(from, to, v);
            }).AddTo(this);

            this.GuideImage.enabled = true;
        }
        #endregion

        #region Unity

        protected override void OnDestroy() {
            base.OnDestroy();

            this.MoveTweenStream?.Dispose();
        }
        #endregion
    }
}
