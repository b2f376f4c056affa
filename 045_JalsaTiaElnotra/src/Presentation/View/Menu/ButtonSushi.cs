/*
 * Sushi button on the menu, built like the play button. The first press plays its sound, and the
 * completed tap logs start_sushi and plays the DeterminateSushi timeline.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Elnotra.Domain.Enumerates;
using JalsaTia.Elnotra.Data.Entity;
using UnityModule;

namespace JalsaTia.Elnotra.Presentation.View.Menu {
    public class ButtonSushi : UIBehaviour, IButtonView {
        protected override void Start() {
            base.Start();

            this.RegisterEventActivationHandler();

            this.StartObservingOnPointerDown();
        }

        private void StartObservingOnPointerDown() {
            // Take(1) lets only the first pointer-down through; any later press produces no sound,
            // log or timeline.
            this.OnPointerDownAsObservable()
                .Take(1)
                .SelectMany(_ => {
                    // The sound starts on press, before TapAsObservable reports a completed tap.
                    this.GetComponent<AudioSource>().Play();
                    return this.TapAsObservable(false);
                })
                .Subscribe(_ => {
                    FirebaseAnalytics<Elnotra.Utility.FirebaseAnalytics>.Instance.LogEventTap(
                        "menu",
                        "start_sushi" );
                    this.GetPresenter().GetPlayableDirector(
                        TimelineName.Menu.DeterminateSushi)
                        .Play();
                });
        }
    }
}
