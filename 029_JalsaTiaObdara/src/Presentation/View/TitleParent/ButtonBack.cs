/*
 * Back button for the parent page: the first tap after a pointer down, or the first Escape press
 * once the button's Image accepts raycasts, logs an analytics event and unloads the scene through
 * the presenter. GetPresenter here comes from the TitleParent ViewExtension.
 */
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Obdara.Application;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Obdara.Presentation.View.TitleParent
{
    public class ButtonBack : UIBehaviour, IButtonView
    {
        #region unity
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler(true);

            // ボタンが押されたらシーンを終了する
            this.OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .First()
                .Subscribe(_ =>
                {
                    // Firebase Analytics
                    FirebaseAnalytics.Instance.LogEventTap("title_parent", "back");

                    // First on both the pointer-down and tap streams limits this path to one
                    // unload per button lifetime.
                    this.GetPresenter().UnLoadScene();
                })
                .AddTo(this);

            // Androidはバックキーが押されたらシーンを終了する
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(_ => !this.GetComponent<Image>().raycastTarget)
                .First()
                .SelectMany(_ => this.TapAsObservable())
                .Subscribe(_ =>
                {
                    // Firebase Analytics
                    FirebaseAnalytics.Instance.LogEventTap("title_parent", "back_android");

                    // SkipWhile drops Escape presses while the Image's raycastTarget is false, and
                    // First keeps only the first press after that.
                    this.GetPresenter().UnLoadScene();
                })
                .AddTo(this);
        }
        #endregion
    }
}
