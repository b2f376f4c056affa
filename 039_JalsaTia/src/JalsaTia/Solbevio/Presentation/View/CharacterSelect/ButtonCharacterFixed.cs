/*
 * On every pointer down, logs an "ok" tap, switches off input on the shared EventActivator, and
 * tells the presenter the character choice is fixed.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;
using UnityModule;

namespace JalsaTia.Solbevio.Presentation.View.CharacterSelect {

    public class ButtonCharacterFixed : UIBehaviour, IButtonView {

        protected override void Start() {

            base.Start();
            // There is no First here, so each pointer down repeats the log, the deactivation and
            // the presenter call.
            this.OnPointerDownAsObservable()
                .Subscribe(_ => {

                    FirebaseAnalytics.Instance.LogEventTap("character_select", "ok");
                    
                    // Activator deactivate all raycast received view
                    Singleton<EventActivator>.Instance.Deactivate();
                    // Called after deactivation, so input is already blocked while the presenter
                    // handles the confirmation.
                    this.GetPresenter().OnCharacterFixed();

                });

        }

    }

}
