/*
 * Opens the menu through the presenter when the button is tapped, with a one-second guard against
 * repeated presses.
 */
#region

using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using System;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

#endregion

namespace JalsaTia.Top.Presentation.View.Main
{
    /// <inheritdoc />
    /// <summary>
    ///     Button view for Main scene
    /// </summary>
    public class ButtonMenu : UIBehaviour, IButtonView, IView
    {
        #region Life Cycles

        /// <summary>
        ///     OnStart event
        /// </summary>
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();
            // A press that passes the 1-second throttle starts waiting for one tap, and the
            // presenter is called only when that tap completes. Other presses inside the window
            // start no wait.
            this.OnPointerDownAsObservable()
                .ThrottleFirst(TimeSpan.FromSeconds(1)) // 誤操作及び連打によるクラッシュ対策
                .SelectMany(_ => this.TapAsObservable().Take(1))
                .Subscribe(_ => { this.GetPresenter().OnTapButtonMenu(); })
                .AddTo(this);
        }

        #endregion Life Cycles
    }
}
