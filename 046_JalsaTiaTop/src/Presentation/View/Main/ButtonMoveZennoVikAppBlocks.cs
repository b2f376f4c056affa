/*
 * Scrolls the app blocks in the direction set in the Inspector. A press is acted on only when the
 * presenter reports that scrolling that way is possible. The shared event activator is switched
 * off during the scroll and switched back on half a second after every press. The button's opacity
 * follows the presenter's visibility stream for its direction.
 */
#region

using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Application.Extension;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;

#endregion

namespace JalsaTia.Top.Presentation.View.Main
{
    /// <inheritdoc cref="IButtonView" />
    /// <inheritdoc cref="IView" />
    /// <summary>
    ///     Button view for Main scene
    /// </summary>
    public class ButtonMoveZennoVikAppBlocks : UIBehaviour, IButtonView, IView
    {
        #region Inspector

        /// <summary>
        ///     Inspectorに表示して bool check するかどうかを決める
        ///     Update 回す案もあるが、今回は Inspector 表示で
        /// </summary>
        [SerializeField] private ScrollDirection scrollDirection;

        #endregion Inspector

        #region Properties

        /// <summary>
        /// スクロール方向
        /// </summary>
        private ScrollDirection ScrollDirection => scrollDirection;

        #endregion Properties

        #region Life Cycles

        /// <summary>
        ///     OnStart event
        /// </summary>
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            // Every press reactivates the event activator after 0.5 seconds. This includes presses
            // that the CanScrollZennoVikApps filter below rejects.
            this.OnPointerDownAsObservable()
                .SelectMany(_ => Observable.Timer(TimeSpan.FromSeconds(0.5)))
                .Subscribe(_ => { Singleton<EventActivator>.Instance.Activate(); });

            // When the filter passes, events are deactivated before the tap and the scroll
            // request. The timer above then restores them 0.5 seconds after the same press.
            this.OnPointerDownAsObservable()
                .Where(_ => this.GetPresenter().CanScrollZennoVikApps(ScrollDirection))
                .Subscribe(_ =>
                {
                    Singleton<EventActivator>.Instance.Deactivate();
                    this.Tap(true);

                    this.GetPresenter().OnTapButtonMoveZennoVikAppBlocks(ScrollDirection);
                });
            
            this.GetPresenter().OnChangeZennoVikAppButtonVisibilityAsObservable(ScrollDirection)
                .Subscribe(x =>
                {
                    // Visible means full opacity and hidden means half opacity. The button stays
                    // on screen either way.
                    gameObject.GetComponent<CanvasGroup>().alpha = x ? 1.0f : 0.5f;
                });
        }

        #endregion Life Cycles
    }
}
