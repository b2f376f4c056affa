/*
 * Start button on the title screen. The first pointer-down plays the button's AudioSource and
 * waits on TapAsObservable(false); its result logs a tap event and moves to the menu scene.
 * Take(1) means later pointer-downs are ignored.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Elnotra.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Elnotra.Presentation.View.Title
{
    /// <summary>
    /// 「Start」ボタンのビュー
    /// </summary>
    public class ButtonStart : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            base.Start();

            this.RegisterEventActivationHandler();

            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ =>
                {
                    // Nothing on this class requires an AudioSource, so the object must carry one
                    // or this line throws.
                    this.GetComponent<AudioSource>().Play();
                    return this.TapAsObservable(false);
                })
                .Subscribe(_ =>
                {
                    FirebaseAnalytics<JalsaTia.Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap("title", "start");
                    this.GetPresenter().TransitionToMenuScene();
                });
        }
    }
}
