/*
 * Back button on the character-select screen. A tap, or the Escape key (logged as the Android back
 * event), logs an analytics tap and asks the presenter to return to player select. Each input path
 * can fire at most once per component lifetime because of First. Both subscriptions are disposed
 * with the component through AddTo.
 */
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.CharacterSelect {
    /// <summary>
    /// The Image is required because the Escape path reads its raycastTarget to decide whether the
    /// button is live.
    /// </summary>
    [RequireComponent(typeof(Image))]
    public class ButtonBack : UIBehaviour, IButtonView {

        protected override void Start() {

            base.Start();
            this.RegisterEventActivationHandler();

            // First limits the pointer path to one back action, even across repeated taps; the tap
            // stream, too, takes only the first tap.
            this.OnPointerDownAsObservable()
                .First()
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ => {
                    // Logs a tap event with screen "character_select" and action "back" before the
                    // scene change is requested.
                    FirebaseAnalytics.Instance.LogEventTap("character_select", "back");
                    this.GetPresenter().BackToPlayerSelect();
                })
                .AddTo(this);

            // SkipWhile drops Escape presses while the Image ignores raycasts. It only skips
            // leading values, so once one press gets through, later raycast changes no longer
            // matter. After that press the path still waits for the first value of TapAsObservable
            // before acting.
            this.OnKeyDownAsObservable(KeyCode.Escape)
                .SkipWhile(x => this.GetComponent<Image>().raycastTarget == false)
                .First()
                .SelectMany(_ => this.TapAsObservable().First())
                .Subscribe(_ => {
                    FirebaseAnalytics.Instance.LogEventTap("character_select", "back_android");
                    this.GetPresenter().BackToPlayerSelect();
                })
                .AddTo(this);

        }

    }

}
