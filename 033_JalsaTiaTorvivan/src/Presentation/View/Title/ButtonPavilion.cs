/*
 * Handles the title screen's back action from a tap or from Escape. Each is throttled to one
 * second and is allowed only while neither the title advertise scene nor the title parent scene is
 * loaded. Those scenes are opened by AdvertiseIcon and ButtonParent.
 */
using System;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Torvivan.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torvivan.Presentation.View.Title
{
    public class ButtonPavilion : UIBehaviour, Common.Button.Presentation.View.IButtonView
    {
        //----------------------------
        // Constants
        //----------------------------
        private const float DURATION_SECONDS_ACTIVATE_BUTTON = 1f;

        //----------------------------
        // MonoBehaviour methods
        //----------------------------
        protected override void Start()
        {
            base.Start();

            ///// iOS
            this.OnPointerDownAsObservable().ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON)).Where(_ => !this.GetPresenter().LoadedTitleAdvertiseScene() && !this.GetPresenter().LoadedTitleParentScene())
                .SelectMany(_ => this.TapAsObservable().Take(1)).Subscribe(_ =>
                {
                    // ThrottleFirst runs before the scene check, so a press blocked by a loaded
                    // scene still starts the one-second window. With the advertise scene loaded, a
                    // press at 0 s is dropped. A press at 0.5 s is dropped too, even if the scene
                    // has closed by then.
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("title", "back");
                    this.GetPresenter().OnClickButtonPavilion();
                }).AddTo(this);
            ///// Android
            this.OnKeyDownAsObservable(UnityEngine.KeyCode.Escape).ThrottleFirst(TimeSpan.FromSeconds(DURATION_SECONDS_ACTIVATE_BUTTON)).Where(_ => !this.GetPresenter().LoadedTitleAdvertiseScene() && !this.GetPresenter().LoadedTitleParentScene())
                .SelectMany(_ => this.TapAsObservable().Take(1)).Subscribe(_ =>
                {
                    // This Escape path has the same order and filters as the tap path and differs
                    // only in the logged label.
                    FirebaseAnalytics<Utility.FirebaseAnalytics>.Instance.LogEventTap("title", "back_android");
                    this.GetPresenter().OnClickButtonPavilion();
                }).AddTo(this);
        }
    }
}
